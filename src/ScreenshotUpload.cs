/*
 * Lazily created persistent singleton for screenshots. The first read of instance builds a
 * GameObject with this component, marks it DontDestroyOnLoad and calls Init. TakeScreenshot writes
 * screenshot.png through Application.CaptureScreenshot. ImgurUploadFile posts image bytes to the
 * Imgur upload API as a multipart form and logs the outcome through BSDebugger.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using Newtonsoft.Json;


public class ScreenshotUpload : MonoBehaviour {
	
	private static ScreenshotUpload _instance;
	
	public static ScreenshotUpload instance
	{
		get{
			// Unity's bool conversion is also false for a destroyed instance, so a new container
			// is built in that case.
			if(!_instance)
			{
				container = new GameObject ();
				container.name = "ScreenshotUpload";
				_instance = container.AddComponent(typeof(ScreenshotUpload)) as ScreenshotUpload;
				DontDestroyOnLoad (container);
				_instance.Init();
			}

			return _instance;
		}
		set{
			_instance=value;
		}
	}

	void Init() {
		isUploading = false;
	}
	
	private static GameObject container;
	
	// Use this for initialization
	void Start () 
	{

	}
	
	// Update is called once per frame
	void Update () {
	
	}

	private bool isUploading;

	public void TakeScreenshot()
	{
		Application.CaptureScreenshot("screenshot.png");
	}
	
	public void InitiateUpload()
	{
	}

	private IEnumerator ImgurUploadFile(byte[] data)
	{
		Hashtable headers = new Hashtable();
		WWWForm form = new WWWForm();
		// The form's own headers, including the multipart Content-Type, are copied so that the
		// Authorization header can sit alongside them.
		foreach (DictionaryEntry entry in form.headers)
		{            
			headers.Add(entry.Key, entry.Value);        
		}
		headers.Add("Authorization", "Client-ID YOUR_IMGUR_CLIENT_ID");


		form.AddBinaryData("image", data);
		
		string url = "https://api.imgur.com/3/upload";
		// Passing data and headers makes this a POST with the form as the body.
		WWW www = new WWW(url,form.data,headers);
		
		yield return www;
		// The flag is cleared on both success and error.
		isUploading = false;

		if (www.error != null)
		{
			BSDebugger.Log ("ERR"+ www.error);
		} 
		else
		{	
			// A null error means the transfer finished, and the JSON body is parsed into a
			// Hashtable.
			Hashtable hash = JsonConvert.DeserializeObject<Hashtable>(www.text);
			BSDebugger.Log("possibleuploaded");
		}
	}
}
