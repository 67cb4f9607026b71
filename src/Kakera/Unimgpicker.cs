using System;
using UnityEngine;

namespace Kakera
{
    /// <summary>
    /// Opens the gallery through the device's picker and raises Completed with the picked file's path.
    /// </summary>
    public class Unimgpicker : MonoBehaviour
    {
        public event Action<string> Completed;

        IPicker picker = new PickerAndroid();

        public void Show(string title, string outputFileName, int maxSize)
        {
            picker.Show(title, outputFileName, maxSize);
        }

        // The device sends its answer as a Unity message carrying the path.
        void OnComplete(string path)
        {
            if (Completed != null)
                Completed(path);
        }
    }
}
