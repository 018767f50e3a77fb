/*
 * Describes a rules flow as a list of activity containers tied to an application, with lookups by
 * profile id, by activity type or by settings profile type, and with internal XML save and load.
 */
using System;
using System.Xml;
using System.Collections.Generic;
using MelbeTor.Structures;
using MelbeTor.Settings;

namespace MelbeTor.Interfaces
{
    public interface IRulesflow
    {
        List<IActivityContainer> Activities { get; set; }
        Applications Application { get; set; }

        bool HasProfileId(Guid id);

        IActivityContainer GetFirstActivityContainerByType(ActivityTypes type);
        internal XmlElement SaveToXml(XmlDocument xml);
        internal IRulesflow LoadFromXml(XmlNode xnMain, bool optional);

        public T GetActivityByType<T>()
            where T : SettingsProfile;
    }
}
