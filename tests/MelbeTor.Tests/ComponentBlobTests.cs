/*
 * Checks that ComponentBlob's JSON helpers write only the settable properties and rebuild the
 * object from that text.
 */
using MelbeTor.Structures;

namespace MelbeTor.Tests;

public class ComponentBlobTests
{
    public class Payload
    {
        public string Name { get; set; }
        public List<int> Pages { get; set; }
        /// <summary>
        /// This property is computed and read-only, so the JSON must leave it out.
        /// </summary>
        public string Summary => $"{Name}: {Pages.Count} pages";
    }

    [Fact]
    public void ObjectRoundTripsWithoutItsReadOnlyProperties()
    {
        var json = ComponentBlob.ObjectToJsonString(new Payload { Name = "scan", Pages = new List<int> { 1, 2 } });

        Assert.DoesNotContain("Summary", json);
        // The loader returns an object, hence the cast.
        var back = (Payload)ComponentBlob.JsonStringToObject<Payload>(json);
        Assert.Equal("scan", back.Name);
        Assert.Equal(new[] { 1, 2 }, back.Pages);
    }
}
