namespace ZalviVik.SomaAttributes
{
    using UnityEngine;

    /// <summary>
    /// Marks a string field as a folder path, to be picked as a folder.
    /// </summary>
    public class OpenFolderAttribute : PropertyAttribute
    {
    }
}
