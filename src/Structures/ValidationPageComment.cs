namespace MelbeTor.Structures;

/// <summary>
/// Represents a comment displayed at page level on a validated document, including its position, content, and metadata.
/// </summary>
/// <remarks>A ValidationPageComment is typically used to annotate a document during validation. It consists of
/// position properties (Top and Left), the comment text, and the user who created it. The unique identifier and
/// creation timestamp are automatically assigned when a new comment is instantiated. This class is marked as
/// serializable for use in scenarios such as distributed processing or persistence.</remarks>
[Serializable]
public class ValidationPageComment
{
	public ValidationPageComment(double left, double top, string text, string userName)
	{
		Top = top;
		Left = left;
		Text = text;
		CreatedBy = userName;
		// The constructor sets the time again in local time, so the property initializer only
		// matters when the constructor is bypassed.
		Created = DateTime.Now;
	}

	/// <summary>
	/// A new Guid is made for each instance; a deserializer that sets Id afterwards replaces it.
	/// </summary>
	public Guid Id { get; set; } = Guid.NewGuid();
	public double Top { get; set; }
	public double Left { get; set; }
	/// <summary>
	/// Has no initializer, so only this constructor guarantees a value.
	/// </summary>
	public string Text { get; set; }
	public DateTime Created { get; set; } = DateTime.Now;
	public string CreatedBy { get; set; } = string.Empty;
}
