// Stands in for the native share plug-in. The share sheet is a device's and is not rebuilt: the image
// is saved as a PNG under persistentDataPath and the sheet prints the title, text and file.
using System.Collections;
using System.IO;
using UnityEngine;

namespace FrispSocial
{
    public class ScreenshotSharer
    {
        static readonly ScreenshotSharer instance = new ScreenshotSharer();
        public static ScreenshotSharer Instance() { return instance; }

        public IEnumerator PostScreenshot(string title, string text)
        {
            yield return new WaitForEndOfFrame();
            var screenshot = new Texture2D(Screen.width, Screen.height);
            screenshot.ReadPixels(new Rect(0, 0, Screen.width, Screen.height), 0, 0);
            ShareSimpleImage(title, text, screenshot);
        }

        public void ShareSimpleImage(string title, string text, Texture2D image)
        {
            var file = Path.Combine(Application.persistentDataPath, "share.png");
            File.WriteAllBytes(file, image.EncodeToPNG());
            Engine.Print("share sheet " + title + " | " + text + " | " + file);
        }
    }
}
