/*
 * Export configuration that links a destination and content type to authentication settings, set
 * by Guid and read back as a nullable profile.
 */
using System;
using System.ComponentModel.DataAnnotations;

using MelbeTor.Settings;

namespace MelbeTor.Interfaces {
    public interface IExportSettings : IValidate, IMigrate {
        string Name { get; }
        IExportDestination IDestination { get; set; }
        ICEContentType DocumentContentType { get; set; }
        Guid AuthenticationSettingsId { get; set; }
        SettingsProfile? AuthenticationSettings { get; } 
    }
}
