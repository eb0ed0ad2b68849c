/*
 * Keeps one persistent instance that, once per session, collects a "moreGames" list and its images
 * and writes them under the persistent data folder. While the stored flag is zero, the list and
 * images come from bundled resources; otherwise the list is fetched remotely and each image is
 * downloaded. Each image's PNG bytes and name go into two parallel lists. When the finished count
 * reaches the list length, Start's callback saves every image and then the JSON text. Static
 * helpers read the saved files back.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using UnityEngine;
using UnityEngine.UI;

public class JSONService : MonoBehaviour
{
	/// <summary>
	/// Claimed by the first Awake; later copies destroy themselves, so one object survives scene
	/// loads.
	/// </summary>
	public static JSONService Instance;
	/// <summary>
	/// Static, so after one save, later Start calls in the same session skip the update.
	/// </summary>
	public static bool hasUpdated;
	
	private int progress = 0;
	private string json = string.Empty;
	/// <summary>
	/// Paired by index with imageNameList; Start writes bytes i under name i.
	/// </summary>
	private List<byte[]> imageByteList = new List<byte[]>();
	private List<string> imageNameList = new List<string>();
	
	private void Awake()
	{
		if (Instance == null) 
		{
			Instance = this;
			DontDestroyOnLoad(gameObject);
		}
		else
		{
			Destroy(gameObject);
		}
	}
	
	private void Start()
	{		
		if (!hasUpdated)
		{
			UpdateJSON((updated) => {
				hasUpdated = true;
				for (int i = 0; i < imageByteList.Count; i ++)
				{
					Save(imageByteList[i], imageNameList[i]);
				}
				
				Save("games.json", json);
			});
		}
	}
	
	private void UpdateJSON(Action<bool> updated)
	{
		if (PlayerPrefs.GetInt("FirstTimeMoreGames") == 0)
		{
			
			json = Resources.Load("_MoreGames/games").ToString();
			SimpleJSON.JSONNode jsonNode = SimpleJSON.JSON.Parse(json)["moreGames"];
		
			for (int i = 0; i < jsonNode.Count; i ++)
			{
				// Field 2 of each entry is used as the image name; GetURL reads field 3.
				string imageName = jsonNode[i][2];
				StartCoroutine(DownloadImage(imageName, (done) => 
				{
					if (done)
					{
						progress ++;
						// The callback runs only once every entry has reported done; with an empty
						// list it never runs.
						if (progress == jsonNode.Count)
						{
							updated(true);
							// Set after the callback, so the next launch takes the remote branch.
							PlayerPrefs.SetInt("FirstTimeMoreGames", 1);
						}
					}
				}));	
			}
		}
		else
		{
			StartCoroutine(GetJSONFromRemote((jsonData) => 
			{
				json = jsonData;
				
				// An empty response parses nothing and never calls the callback.
				if (json != string.Empty)
				{
					SimpleJSON.JSONNode jsonNode = SimpleJSON.JSON.Parse(json)["moreGames"];
		
					for (int i = 0; i < jsonNode.Count; i ++)
					{
						string imageName = jsonNode[i][2];
						StartCoroutine(DownloadImage(imageName, (done) => 
						{
							if (done)
							{
								progress ++;
								if (progress == jsonNode.Count)
								{
									updated(true);
								}
							}
						}));
					}
				}
			}));
		}
	}
	
	private IEnumerator DownloadImage(string imageName, Action<bool> done)
	{
		// Reads the same flag as UpdateJSON, so both pick the same source.
		if (PlayerPrefs.GetInt("FirstTimeMoreGames") == 0)
		{
			Texture2D t = (Texture2D)Resources.Load("_MoreGames/_ActiveDir/" + imageName);
			byte[] bytes = t.EncodeToPNG();
		
			imageByteList .Add(bytes);
			imageNameList.Add(imageName);
		
			done(true);
			yield return null;
		}
		else
		{
			WWW www = new WWW("https://www.studio.example/common/images/" + imageName + ".png");
			yield return www;
			if (www.error == null)
			{
				byte[] bytes = www.texture.EncodeToPNG();
				imageByteList .Add(bytes);
				imageNameList.Add(imageName);
		
				done(true);	
			}
		}
	}

	public static string GetURL(SimpleJSON.JSONNode jsonNode)
	{
		return jsonNode[3];
	}
	
	private void Save(byte[] bytes, string fileName)
	{
		if (!Directory.Exists(GetPath() + "_MoreGames/"))
		{
			Directory.CreateDirectory(GetPath() + "_MoreGames");
			Directory.CreateDirectory(GetPath() + "_MoreGames/_ActiveDir");
		}
		else if (!Directory.Exists(GetPath() + "_MoreGames/_ActiveDir/"))
		{
			Directory.CreateDirectory(GetPath() + "_MoreGames/_ActiveDir");	
		}
		// ".png" is appended here, so LoadImage needs the name with that extension.
		File.WriteAllBytes(GetPath() + "_MoreGames/_ActiveDir/" + fileName + ".png",bytes);
	}
	
	private void Save(string fileName, string contents)
	{
		if (!Directory.Exists(GetPath() + "_MoreGames"))
		{
			Directory.CreateDirectory(GetPath() + "_MoreGames");
		}
		File.WriteAllText(GetPath() + "_MoreGames/" + fileName,contents);	
	}

	public static string GetJSONFromResources()
	{
		return File.ReadAllText(GetPath() + "_MoreGames/games.json");
	}

	private IEnumerator GetJSONFromRemote(Action<string> jsonData)
	{
		WWW www = new WWW("https://www.studio.example/common/more.php");
		yield return www;
		jsonData(www.text);
	}
	
	public static Texture2D LoadImage(string imageName)
	{
		byte[] fileData = File.ReadAllBytes(GetPath() + "_MoreGames/_ActiveDir/" + imageName);
        // The 1x1 size is a placeholder; LoadImage resizes the texture to the decoded image.
        Texture2D tex = new Texture2D(1, 1);
        tex.LoadImage(fileData);
		
		return tex;
	}
	
	public static string GetPath()
	{
		return Application.persistentDataPath + "/";
	}
}
