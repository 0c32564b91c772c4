// Stand-in for the device photo picker plug-in (ImageAndVideoPicker, PickerEventListener): there is no gallery, so
// browsing answers "cancelled" a frame later, unless StandInImagePath names an image file, which is then the picked one. See README.md.
using System;
using System.IO;
using UnityEngine;

namespace ImageAndVideoPicker
{
	public enum ImageOrientation { UNKNOWN, NORMAL }

	public static class AndroidPicker
	{
		// For tests and the start: the image file that the user picks; null means the user cancels.
		public static string StandInImagePath;

		public static void BrowseImage(bool cropping, int cropWidth, int cropHeight)
		{
			string path = StandInImagePath;
			StandInLoop.Ensure();
			StandInLoop.Post(() =>
			{
				if (string.IsNullOrEmpty(path) || !File.Exists(path))
				{
					PickerEventListener.RaiseCancel();
					return;
				}
				var tex = new Texture2D(2, 2);
				tex.LoadImage(File.ReadAllBytes(path));
				PickerEventListener.RaiseImageLoad(path, tex, ImageOrientation.NORMAL);
			});
		}
	}
}

public static class PickerEventListener
{
	public static event Action<string, Texture2D, ImageAndVideoPicker.ImageOrientation> onImageLoad;
	public static event Action onCancel;

	internal static void RaiseImageLoad(string path, Texture2D tex, ImageAndVideoPicker.ImageOrientation orientation)
	{
		if (onImageLoad != null) onImageLoad(path, tex, orientation);
	}

	internal static void RaiseCancel()
	{
		if (onCancel != null) onCancel();
	}
}
