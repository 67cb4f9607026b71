/*
 * Lets the user pick an image from the device and show it in a UI panel. On Awake, a handler is
 * attached to the picker's Completed event. OnPressShowPicker opens the picker, and each completed
 * pick starts the LoadImage coroutine with the returned file path. LoadImage swaps the picker
 * button for the confirmation panel, and ok then moves on to the share panels.
 */
using System.Collections;
using UnityEngine;
using UnityEngine.UI;

namespace Kakera{

    public class PickerController : MonoBehaviour {
        [SerializeField]
        private Unimgpicker imagePicker;

        [SerializeField]
        private MeshRenderer imageRenderer;

        public  RawImage photo;
        public static string url;
        public GameObject pickerButton;
        public GameObject confirmPannel;
        public GameObject SharePannel;
        public GameObject browerPannel;
        public GameObject share;

        void Awake()
        {
            // The handler is attached in Awake, so it is in place before any button can call
            // OnPressShowPicker.
            imagePicker.Completed += (string path) =>
            {
                StartCoroutine(LoadImage(path, photo));
            };
        }


    public void OnPressShowPicker()
    {
        imagePicker.Show("Select Image", "unimgpicker", 1024);
    }



    IEnumerator LoadImage(string path, RawImage output)
    {
        url = "file://" + path;
        WWW www = new WWW(url);
        yield return www;

        var texture = www.texture;

        // An error is only logged: the texture read above is still assigned below, and the panels
        // still switch.
        if (!string.IsNullOrEmpty(www.error))
        {
            Debug.LogError("Failed to load texture url:" + url);
        }
        www.Dispose();

        output.texture = texture;
      
            pickerButton.SetActive(false);
            confirmPannel.SetActive(true);

    }

    public void ok()
    {
            confirmPannel.SetActive(false);
        browerPannel.SetActive(false);
            SharePannel.SetActive(true);
        share.SetActive(true);
    }

}
}

#region Android
namespace Kakera
{
    internal class PickerAndroid : IPicker
    {
		static readonly string PickerClass = "com.kakeragames.unimgpicker.Picker";

        /// <summary>
        /// Calls the static Java method "show" on the named class, passing the title, output file
        /// name and size in the same order.
        /// </summary>
        public void Show(string title, string outputFileName, int maxSize)
        {
            using (var picker = new AndroidJavaClass(PickerClass))
            {
                picker.CallStatic("show", title, outputFileName, maxSize);
               Debug.Log("__Name" + outputFileName);
            }
        }
    }
}
#endregion
