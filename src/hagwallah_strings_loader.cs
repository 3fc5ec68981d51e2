/*
 * Loads a translation CSV from Resources, picked by the device language, and writes each row's
 * second column into the public static field of hagwallah_strings named by its first column.
 * AnimatedGifDrawer cycles loaded textures on a GUITexture as a full-screen frame animation.
 */
using System;
using System.Linq;
using System.Reflection;
using System.Collections.Generic;
using System.Text.RegularExpressions;
using UnityEngine;

public class hagwallah_strings_loader : MonoBehaviour
{
	public TellenoProducts products;
	private void Awake()
	{
		// If the asset for the system language is missing, Resources.Load returns null and reading
		// text throws. Any throw from SplitCsv also lands in the fallback below.
		try
		{
			TextAsset text = (TextAsset)Resources.Load("Translation/" + Application.systemLanguage.ToString());
			this.SplitCsv(text.text);
		}
		catch (Exception)
		{
			// Unknown, Arabic and any unlisted language load Arabic; the listed languages load
			// English.
			switch (Application.systemLanguage)
			{
				case SystemLanguage.Unknown:
				case SystemLanguage.Arabic:
					{
						TextAsset text = (TextAsset)Resources.Load("Translation/Arabic");
						this.SplitCsv(text.text);
						break;
					}
				case SystemLanguage.Vietnamese:
				case SystemLanguage.Russian:
				case SystemLanguage.French:
				case SystemLanguage.German:
				case SystemLanguage.Finnish:
				case SystemLanguage.Chinese:
				case SystemLanguage.ChineseSimplified:
				case SystemLanguage.ChineseTraditional:
				case SystemLanguage.Polish:
				case SystemLanguage.Afrikaans:
				case SystemLanguage.Indonesian:
				case SystemLanguage.Italian:
				case SystemLanguage.Japanese:
				case SystemLanguage.Korean:
				case SystemLanguage.Portuguese:
				case SystemLanguage.Spanish:
				case SystemLanguage.Thai:
				case SystemLanguage.Turkish:
				case SystemLanguage.Ukrainian:
				case SystemLanguage.Swedish:
				case SystemLanguage.Dutch:
				case SystemLanguage.Greek:
				case SystemLanguage.Faroese:
				case SystemLanguage.English:
					{
						TextAsset text = (TextAsset)Resources.Load("Translation/English");
						this.SplitCsv(text.text);
						break;
					}
				default:
					{
						TextAsset text = (TextAsset)Resources.Load("Translation/Arabic");
						this.SplitCsv(text.text);
						break;
					}
			}
		}
	}
	private void SplitCsv(string csvText)
	{
		// Splits on '\n' only, so a trailing '\r' stays on the line and the column regex excludes
		// it.
		string[] lines = csvText.Split('\n');
		for (int i = 0; i < lines.Length; i++)
		{
			string[] columns = this.SplitCsvLine(lines[i]);
			if (columns.Length < 2)
			{
				continue;
			}
			// GetField returns null for an unknown key, so SetValue throws and stops the loop,
			// leaving earlier fields set.
			typeof(hagwallah_strings).GetField(columns[0], BindingFlags.Static | BindingFlags.Public).SetValue(null, columns[1]);
		}
	}
	private string[] SplitCsvLine(string line)
	{
		// Group 1 is x, the only capturing group under ExplicitCapture. For example, a,"b,c" gives
		// ["a", "b,c"]. Doubled quotes inside a quoted column are kept as "".
		return (from Match m in Regex.Matches(line, "(((?<x>(?=[,\\r\\n]+))|\"(?<x>([^\"]|\"\")+)\"|(?<x>[^,\\r\\n]+)),?)", RegexOptions.ExplicitCapture) select m.Groups[1].Value).ToArray();
	}
}

public class AnimatedGifDrawer : MonoBehaviour
{
	public GUITexture videoGUITexture;
	
	
	private Rect videoRect;
	private float framesPerSecond = 20;
	private List<Texture2D> gifFrames = new List<Texture2D>();
	
	private void Start()
	{
		this.videoRect = new Rect(0f, 0f, Screen.width, Screen.height);
		this.videoGUITexture.transform.position = new Vector3(0f, 0f, 0f);
		// Zero scale leaves pixelInset alone to size the texture to the screen.
		this.videoGUITexture.transform.localScale = new Vector3(0f, 0f, 0f);
		this.videoGUITexture.GetComponent<GUITexture>().pixelInset = this.videoRect;
		// Loads target-99 through target-280, 182 entries; a missing frame is added as null.
		for (int i = 99; i < 281; i++)
		{
			Texture2D item = Resources.Load<Texture2D>("target-" + i.ToString());
			this.gifFrames.Add(item);
		}
	}
	
	private void OnGUI()
	{
		if (Event.current.type.Equals(EventType.Repaint))
		{
			// At 2.5 s, 2.5 × 20 = 50, and 50 % 182 = 50.
			int index = (int)(Time.time * framesPerSecond) % this.gifFrames.Count;
			
			this.videoGUITexture.GetComponent<GUITexture>().texture = this.gifFrames[index];
			

		}

	}
}

class main_script_landing : MonoBehaviour
{
}
