namespace MelbeTor.Structures;

/// <summary>
/// Represents metadata information for an image extracted from a PDF file.
/// </summary>
public class PdfImageMetadata
{
    /// <summary>
    /// Gets or sets the file path where the image is stored.
    /// </summary>
    public string? ImagePath { get; set; }

    /// <summary>
    /// Gets or sets the name of the image file.
    /// </summary>
    public string? ImageName { get; set; }

    /// <summary>
    /// Gets or sets the description of the image.
    /// </summary>
    public string? ImageDescription { get; set; }

    /// <summary>
    /// Gets or sets the type of image (e.g., JPEG, PNG, etc.).
    /// </summary>
    public string? ImageType { get; set; }

    /// <summary>
    /// Gets or sets the page number where the image was found in the PDF.
    /// </summary>
    public int PageNumber { get; set; }

    /// <summary>
    /// Gets or sets the alternative text for accessibility.
    /// </summary>
    public string? AltText { get; set; }

    /// <summary>
    /// Gets or sets additional metadata properties.
    /// </summary>
    public List<MetadataProperty> MetadataProperties { get; set; } = new();

    /// <summary>
    /// Gets or sets the index of the image for identification purposes.
    /// </summary>
    public int ImageIndex { get; set; }

    /// <summary>
    /// Gets or sets a value indicating whether this image has been replaced by a different image.
    /// </summary>
    public bool IsReplaced { get; set; } = false;
}

/// <summary>
/// Represents a metadata property with directory, name, and value information.
/// </summary>
public class MetadataProperty
{
    /// <summary>
    /// Gets or sets the directory or category of the metadata.
    /// </summary>
    public string? Directory { get; set; }

    /// <summary>
    /// Gets or sets the name of the metadata property.
    /// </summary>
    public string? Name { get; set; }

    /// <summary>
    /// Gets or sets the value of the metadata property.
    /// </summary>
    public string? Value { get; set; }
}
