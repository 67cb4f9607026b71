namespace Kakera
{
    /// <summary>
    /// Opens the device's gallery; the answer comes back to Unimgpicker as a message.
    /// </summary>
    internal interface IPicker
    {
        void Show(string title, string outputFileName, int maxSize);
    }
}
