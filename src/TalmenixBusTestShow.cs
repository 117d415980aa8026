/*
 * Builds a bold, 20-point red GUIStyle when the component starts, then checks PlayerPrefs for a
 * stored key.
 */
using System.Text;
using UnityEngine;

public class TalmenixBusTestShow : MonoBehaviour
{
	private GUIStyle guiStyle;

	private StringBuilder settingStr = new StringBuilder();

	private string letterResultStr = string.Empty;

	private void Start()
	{
		// guiStyle stays null until Start has run.
		this.guiStyle = new GUIStyle();
		this.guiStyle.fontStyle = FontStyle.Bold;
		this.guiStyle.fontSize = 20;
		this.guiStyle.normal.textColor = new Color(1f, 0f, 0f);
		if (!PlayerPrefs.HasKey("d_is_for_kids"))
		{
		}
	}

}
