/*
 * Logging configuration: an enable switch, a log folder and current log file name, and a progress
 * type. Flags choose which details to store: attachments, sender or subject. A separate structure
 * log has its own switch and folder, and the settings are saved to XML and validated against
 * parent ids.
 */
using MelbeTor.Structures;
using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using System.Xml;

namespace MelbeTor.Interfaces
{
    public interface ILoggingSettings
    {
        string CurrentLogFileName { get; set; }
        bool Enabled { get; set; }

        bool IsStoreInfoAttachments { get; set; }
        bool IsStoreInfoFrom { get; set; }
        bool IsStoreInfoSubject { get; set; }
        string LogFolder { get; set; }
        ProgressTypes ProgressType { get; set; }
        bool StructureLogEnabled { get; set; }
        string StructureLogFolder { get; set; }
        XmlElement SaveToXml(XmlDocument xml);
        List<ValidateResult> Validate(List<Guid> parentIds);
    }
}
