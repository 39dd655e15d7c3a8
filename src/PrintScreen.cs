/*
 * Captures a camera's view or the active render target as JPEG-encoded bytes and can write them
 * under the persistent data folder. The camera path renders into a temporary RenderTexture, makes
 * it active, reuses the screen reader, then restores both settings.
 */
using System;
using Object=UnityEngine.Object;
using UnityEngine;
using System.IO;

public class PrintScreen
{
	// 普通Camera截图
	public static string MakeCameraImg(Camera mCam, int width, int height)
    {
        byte[] bytes = MakeCameraImgBytes(mCam, width, height);

        // Names have one-second resolution, so a second capture in the same second overwrites the
        // first file.
        string fileName = System.DateTime.Now.ToString("yyyy-MM-dd_HH-mm-ss");
        string path = Application.persistentDataPath + "/CameraImag/" + fileName + "_cam.png"; //jpg png
        string dir = Path.GetDirectoryName(path);
        Log.W(ELogTag.UI, "@@@@@@@MakeCameraImg@@@@@@@@@@" + path);
        if (!Directory.Exists(dir))
        {
            Directory.CreateDirectory(dir);
        }
        File.WriteAllBytes(path, bytes);
        return path;
    }

    // 普通Camera截图
    public static byte[] MakeCameraImgBytes(Camera mCam, int width, int height)
    {
        RenderTexture mRTex = new RenderTexture(width, height, 0);
        // The read must happen while mRTex is active; clearing targetTexture and active afterwards
        // returns the camera and later reads to the screen before the texture is destroyed.
        mCam.pixelRect = new Rect(0, 0, Screen.width, Screen.height);
        mCam.targetTexture = mRTex;
        mCam.Render();
        RenderTexture.active = mRTex;

        byte[] bytes = MakeScreenCameraImgBytes(width, height);

        mCam.targetTexture = null;
        RenderTexture.active = null;
        UnityEngine.Object.Destroy(mRTex);

        return bytes;
    }

    // 屏幕截图
    public static string MakeScreenCameraImg(int width, int height)
    {
        byte[] bytes = MakeScreenCameraImgBytes(width, height);

        string fileName = System.DateTime.Now.ToString("yyyy-MM-dd_HH-mm-ss");

        string path = Application.persistentDataPath + "/CameraImag/" + fileName + ".png"; //jpg png
        string dir = Path.GetDirectoryName(path);
        Log.D(ELogTag.UI, "@@@@@@@MakeCameraImg@@@@@@@@@@" + path);
        if (!Directory.Exists(dir))
        {
            Directory.CreateDirectory(dir);
        }

        File.WriteAllBytes(path, bytes);
        return path;
    }

    public static byte[] MakeScreenCameraImgBytes(int width, int height)
    {
        Texture2D tex = new Texture2D(width, height, TextureFormat.RGB24, false);
        // Reads a width by height block from the bottom-left of whatever target is active; quality
        // 100 is the highest JPEG setting.
        tex.ReadPixels(new Rect(0, 0, width, height), 0, 0);
        tex.Apply();

        byte[] bytes = tex.EncodeToJPG(100);
        Object.Destroy(tex);

        return bytes;
    }
}
