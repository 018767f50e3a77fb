/*
 * Stores a workflow end point (target, instance Id, route and description) and writes it to or
 * reads it from an XML element. SaveToXml writes one child element per property, and LoadFromXml
 * reads the same element names back.
 */
using System;
using System.Xml;
using MelbeTor;
using MelbeTor.Converters;
using MelbeTor.Helpers;
using MelbeTor.Interfaces;

namespace MelbeTor.Structures
{
    [Serializable]
    public class WorkflowEndPoint : IGuidIdentified
    {
        public WorkflowEndPoint()
        {
            // Each new end point gets its own Id. LoadFromXml overwrites it with the stored one.
            Id = Guid.NewGuid();
        }

        /// <summary>
        /// Backoffice client ID
        /// </summary>
        public Guid TargetId { get; set; }

        /// <summary>
        /// Instance ID
        /// </summary>
        public Guid Id { get; set; }

        public string Description { get; set; }

        public Guid RouteId { get; set; }

        #region Save Funtions

        public XmlElement SaveToXml(XmlDocument xml)
        {
            XmlElement xnWorkflowEndPoint = xml.CreateElement("WorkflowEndPoint");

            // Local helper that appends a child element with the given text to the element being
            // built.
            void AddElement(string name, string value)
            {
                XmlElement element = xml.CreateElement(name);
                element.InnerText = value;
                xnWorkflowEndPoint.AppendChild(element);
            }

            // Guids are written with ToString, and the element names here must match those read in
            // LoadFromXml.
            AddElement("TargetId", TargetId.ToString());
            AddElement("Id", Id.ToString());
            AddElement("RouteId", RouteId.ToString());
            AddElement("Description", Description);

            return xnWorkflowEndPoint;
        }

        public WorkflowEndPoint LoadFromXml(XmlNode xnMain, bool optional)
        {
            // Each value is read through SettingsLoader with the caller's optional flag. The
            // method returns this so it can be chained after construction.
            TargetId = SettingsLoader.LoadGuid(xnMain, "TargetId", optional);
            Id = SettingsLoader.LoadGuid(xnMain, "Id", optional);
            RouteId = SettingsLoader.LoadGuid(xnMain, "RouteId", optional);
            Description = SettingsLoader.LoadString(xnMain, "Description", optional);

            return this;
        }

        #endregion Save Funtions
    }
}
