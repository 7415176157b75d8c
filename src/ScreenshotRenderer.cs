/*
 * Saves a PNG screenshot on the frame after a request, by reading the camera's pixels once
 * rendering ends.
 */
using System.IO;
using UnityEngine;

public class ScreenshotRenderer : MonoBehaviour {
  public RenderTexture texture;

  private bool isRenderer;
  private string screenShotPath = string.Empty;

  public void SaveScreenshot(string screenShotPath) {
    this.screenShotPath = screenShotPath;
    // Only raises a flag, because pixels can be read only after the camera has rendered.
    isRenderer = true;
  }

  void OnPostRender() {
    if (isRenderer) {
      Texture2D texture2d = new Texture2D(1280, 720);
      // Copies a fixed 1280x720 area from the current render target, starting at its lower left
      // corner.
      texture2d.ReadPixels(new Rect(0, 0, 1280, 720), 0, 0);
      texture2d.Apply();
      byte[] bytes = texture2d.EncodeToPNG();
      Destroy(texture2d);
      File.WriteAllBytes(screenShotPath, bytes);
      print(screenShotPath);
      isRenderer = false;
    }
  }
}
