
/*
 * Lists two role kinds, Functional at 0 and Department at 1.
 */
namespace MelbeTor.Structures
{
    public enum RoleTypes
    {
        Functional,
        Department
    }
}
