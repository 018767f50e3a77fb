/*
 * Single hook that applies a ConfigMigration to the implementing item.
 */
namespace MelbeTor.Interfaces {
    public interface IMigrate {
        void Migrate(ConfigMigration migration);
    }
}
