namespace PelmeTia
{
    /// <summary>
    /// A list of one kind of content (articles, videos, categories, users, slides) held by a MasterObject.
    /// </summary>
    public interface ListInterface
    {
    }
}
