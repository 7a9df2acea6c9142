/*
 * Captures the main camera by rendering it into an offscreen render texture and copying the pixels
 * into a new Texture2D, which it can also write out as a PNG file. In Update, H starts a sequence
 * of numbered frames about 24 times a second, J stops it, and P or setting takeScreenshot saves a
 * single Screenshot.png. The caller owns each returned texture; Update destroys each one right
 * after saving.
 */
using UnityEngine;

public class ScreenshotController : MonoBehaviour
{
	
	public bool takeScreenshot = false;
	
	bool _shouldTakeScreenshotSequence = false;
	
	int _screenshotIdx = 0;
	
	/// <summary>
	/// 1/24 of a second, about 0.042 seconds between frames.
	/// </summary>
	float _screenshotInterval = 1f / 24f;
	float _lastScreenshotTime = 0;
	
	public static Texture2D TakeScreenShot()
	{
		return Screenshot();
	}
	
	static Texture2D Screenshot()
	{
        int width = Camera.main.pixelWidth;
        int height = Camera.main.pixelHeight;

        Camera mainCamera = Camera.main;

        // The third argument is a 32-bit depth buffer.
        RenderTexture screenshotTexture = new RenderTexture(width, height, 32);
        mainCamera.targetTexture = screenshotTexture;

        Texture2D snap = new Texture2D(width, height, TextureFormat.ARGB32, false);

        // The camera is pointed at the offscreen texture and rendered by hand, so the capture does
        // not wait for the normal frame.
        mainCamera.Render();

        // ReadPixels copies from the active render texture, so it must be set first; Apply then
        // uploads the copied pixels.
        RenderTexture.active = screenshotTexture;
        snap.ReadPixels(new Rect(0, 0, width, height), 0, 0);
        snap.Apply();

        // Puts the camera back on the screen and clears the active target before the temporary
        // texture is destroyed.
        mainCamera.targetTexture = null;
        RenderTexture.active = null;
        Destroy(screenshotTexture);

        return snap;	
	}

    public static Texture2D SaveScreenshotToFile(string fileName)
    {
        Texture2D snap = Screenshot();
        byte[] imageBytes = snap.EncodeToPNG();
        // WriteAllBytes replaces any file already at that path.
        System.IO.File.WriteAllBytes(fileName, imageBytes);

        return snap;
    }
	
	// Use this for initialization
	void Start () {
	}
	
	// Update is called once per frame
	void Update () {
		if(Input.GetKeyDown(KeyCode.H)){
			Debug.Log("Screenshotnow!!!");
			
			_shouldTakeScreenshotSequence = true;
			_lastScreenshotTime = Time.time;
		}
		
		if(Input.GetKeyDown(KeyCode.J)){
			Debug.Log("STOP!!!");
			
			_shouldTakeScreenshotSequence = false;			
		}
		
		if (Input.GetKeyDown(KeyCode.P)) {
			Destroy(SaveScreenshotToFile("Screenshot.png"));
		}
		
		if(takeScreenshot){
			Destroy(SaveScreenshotToFile("Screenshot.png"));
			takeScreenshot = false;
		}
		
		// At most one file per Update, so a low frame rate gives fewer files; names run
		// Screenshot0.png, Screenshot1.png and on.
		if(_shouldTakeScreenshotSequence && Time.time - _lastScreenshotTime > _screenshotInterval){
			Destroy(SaveScreenshotToFile("Screenshot"+_screenshotIdx+".png"));
			_screenshotIdx++;

			_lastScreenshotTime = Time.time;
		}
	}
}
