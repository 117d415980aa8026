/*
 * A debug panel built as a grid of immediate-mode buttons, each wired to one BabySystem call.
 * Buttons that query a value log it through BabyDebug. The other buttons trigger ads, analytics
 * events or a web view. Awake and Update are empty, and Start logs only a marker line, so
 * everything happens inside OnGUI, which rebuilds the whole grid on each GUI event. The web view
 * button hands over this object's name and a method name as strings, which ties
 * TalmenixWebViewCallBack to that call.
 */
using UnityEngine;
using UnityEngine.UI;

public class Test : MonoBehaviour {

	// Use this for initialization
	void Awake () {
		
	}

    void Start()
    {
        BabyDebug.Log("~~~~~~~~~~~~~~Test Start~~~~~~~~~~~~~~");
    }
	
	// Update is called once per frame
	void Update () {
		
	}

    void OnGUI()
    {
        // The top offset is a fixed 200 pixels while cell sizes scale with the screen. On a
        // 1920x1080 screen the cells are 240 by 135, the four rows start at y 200, 335, 470 and
        // 605, and the grid ends at y 740.
        int startY = 200;
        // Integer division truncates, so on a 1366-pixel-wide screen each column is 170 wide and
        // the eight columns leave 6 pixels unused at the right edge.
        int dWidth = Screen.width / 8;
        int dHeight = Screen.height / 8;

        // GUI.Button returns true only for the event in which the click completes, so although
        // OnGUI runs several times per frame, each press runs its block once.
        if (GUI.Button(new Rect(0, startY, dWidth, dHeight), "GetSupportLanguages"))
        {
            BabyDebug.Log(BabySystem.GetSupportLanguages().ToString());
        }
        if (GUI.Button(new Rect(0 + dWidth, startY, dWidth, dHeight), "GetLanguage"))
        {
            BabyDebug.Log(BabySystem.GetLanguage());
        }
        if (GUI.Button(new Rect(0 + dWidth * 2, startY, dWidth, dHeight), "GetUmengChanel"))
        {
            BabyDebug.Log(BabySystem.GetUmengChanel());
        }
        if (GUI.Button(new Rect(0 + dWidth * 3, startY, dWidth, dHeight), "GetIsForKids"))
        {
            BabyDebug.Log(BabySystem.GetIsForKids());
        }
        if (GUI.Button(new Rect(0 + dWidth * 4, startY, dWidth, dHeight), "OpenAppleStoreScore"))
        {
            BabySystem.OpenAppleStoreScore();
        }
        if (GUI.Button(new Rect(0 + dWidth * 5, startY, dWidth, dHeight), "GetUrlLan"))
        {
            BabyDebug.Log(BabySystem.GetUrlLan());
        }
        if (GUI.Button(new Rect(0 + dWidth * 6, startY, dWidth, dHeight), "GetPhoneValue"))
        {
            BabyDebug.Log(BabySystem.GetPhoneValue());
        }
        if (GUI.Button(new Rect(0 + dWidth * 7, startY, dWidth, dHeight), "GetAdExpiredDate"))
        {
            BabyDebug.Log(BabySystem.GetAdExpiredDate());
        }
        // Row 1 opens with this query in column 0. Columns 1 to 6 then select advertisers, and
        // column 7 holds the first ShowAdView button.
        if (GUI.Button(new Rect(0, startY + dHeight * 1, dWidth, dHeight), "IsAdShouldClose"))
        {
            BabyDebug.Log(BabySystem.IsAdShouldClose());
        }


        // Each advertiser button passes a single Advertiser value; the "360" label maps to FOR360.
        if (GUI.Button(new Rect(dWidth * 1, startY + dHeight * 1, dWidth, dHeight), "StartWith MSSP"))
        {
            BabySystem.StartWithAdvertiser(Advertiser.MSSP);
        }
        if (GUI.Button(new Rect(dWidth * 2, startY + dHeight * 1, dWidth, dHeight), "StartWith MOGO"))
        {
            BabySystem.StartWithAdvertiser(Advertiser.MOGO);
        }
        if (GUI.Button(new Rect(dWidth * 3, startY + dHeight * 1, dWidth, dHeight), "StartWith GDT"))
        {
            BabySystem.StartWithAdvertiser(Advertiser.GDT);
        }
        if (GUI.Button(new Rect(dWidth * 4, startY + dHeight * 1, dWidth, dHeight), "StartWith APPX"))
        {
            BabySystem.StartWithAdvertiser(Advertiser.APPX);
        }
        if (GUI.Button(new Rect(dWidth * 5, startY + dHeight * 1, dWidth, dHeight), "StartWith 360"))
        {
            BabySystem.StartWithAdvertiser(Advertiser.FOR360);
        }
        if (GUI.Button(new Rect(dWidth * 6, startY + dHeight * 1, dWidth, dHeight), "StartWith ADMOB"))
        {
            BabySystem.StartWithAdvertiser(Advertiser.ADMOB);
        }
        if (GUI.Button(new Rect(dWidth * 7, startY + dHeight * 1, dWidth, dHeight), "ShowAdView TOP_LEFT"))
        {
            // Every ShowAdView call in this panel passes the same position for both arguments.
            BabySystem.ShowAdView(ADPosition.TOP_LEFT, ADPosition.TOP_LEFT);
        }

        if (GUI.Button(new Rect(0, startY + dHeight * 2, dWidth, dHeight), "ShowAdView TOP_CENTER"))
        {
            BabySystem.ShowAdView(ADPosition.TOP_CENTER, ADPosition.TOP_CENTER);
        }
        if (GUI.Button(new Rect(dWidth * 1, startY + dHeight * 2, dWidth, dHeight), "ShowAdView BOTTOM_LEFT"))
        {
            BabySystem.ShowAdView(ADPosition.BOTTOM_LEFT, ADPosition.BOTTOM_LEFT);
        }
        if (GUI.Button(new Rect(dWidth * 2, startY + dHeight * 2, dWidth, dHeight), "ShowAdView BOTTOM_CENTER"))
        {
            BabySystem.ShowAdView(ADPosition.BOTTOM_CENTER,  ADPosition.BOTTOM_CENTER);
        }
        if (GUI.Button(new Rect(dWidth * 3, startY + dHeight * 2, dWidth, dHeight), "ShowAdView BOTTOM_RIGHT"))
        {
            BabySystem.ShowAdView(ADPosition.BOTTOM_RIGHT, ADPosition.BOTTOM_RIGHT);
        }
        if (GUI.Button(new Rect(dWidth * 4, startY + dHeight * 2, dWidth, dHeight), "HideAdView"))
        {
            BabySystem.HideAdView();
        }
        if (GUI.Button(new Rect(dWidth * 5, startY + dHeight * 2, dWidth, dHeight), "EventCount test"))
        {
            // The log line follows the call, so it appears only after EventCount returns.
            BabySystem.EventCount("test");
            BabyDebug.Log("EventCount test");
        }
        if (GUI.Button(new Rect(dWidth * 6, startY + dHeight * 2, dWidth, dHeight), "EventBegin test1"))
        {
            // EventBegin and EventEnd share the id "test1", so the two buttons are meant to be
            // pressed in that order as a pair.
            BabySystem.EventBegin("test1");
            BabyDebug.Log("EventBegin test1");
        }
        if (GUI.Button(new Rect(dWidth * 7, startY + dHeight * 2, dWidth, dHeight), "EventEnd test1"))
        {
            BabySystem.EventEnd("test1");
            BabyDebug.Log("EventEnd test1");
        }

        if (GUI.Button(new Rect(0, startY + dHeight * 3, dWidth, dHeight), "GetDeviceMemory"))
        {
            BabyDebug.Log(BabySystem.GetDeviceMemory());
        }
        if (GUI.Button(new Rect(dWidth * 1, startY + dHeight * 3, dWidth, dHeight), "AddTalmenixWebView"))
        {
            // The link is by name only: renaming this GameObject or the callback method breaks it
            // with no compile error.
            BabySystem.AddTalmenixWebView(this.gameObject.name, "TalmenixWebViewCallBack");
        }
        if (GUI.Button(new Rect(dWidth * 2, startY + dHeight * 3, dWidth, dHeight), "ShowQuitDialog"))
        {
            //调用广告显示
            BabySystem.ShowClosingAdvertisement();
        }

        // This button sits in row 3 because row 2 is already full, apart from the other ShowAdView
        // buttons.
        if (GUI.Button(new Rect(dWidth * 3, startY + dHeight * 3, dWidth, dHeight), "ShowAdView TOP_RIGHT"))
        {
            BabySystem.ShowAdView(ADPosition.TOP_RIGHT, ADPosition.TOP_RIGHT);
        }

        if (GUI.Button(new Rect(dWidth * 4, startY + dHeight * 3, dWidth, dHeight), "Memery"))
        {
            // This reads Unity's SystemInfo.systemMemorySize, in megabytes, directly rather than
            // going through BabySystem.GetDeviceMemory.
            BabyDebug.Log("~~~~~~~~~~~~~~systemMemorySize : " + SystemInfo.systemMemorySize + "~~~~~~~~~~~~~~");
        }
        if (GUI.Button(new Rect(dWidth * 5, startY + dHeight * 3, dWidth, dHeight), "Width"))
        {
            BabyDebug.Log("~~~~~~~~~~~~~~Width : " + Screen.width + "~~~~~~~~~~~~~~");
        }
        // Row 3 uses columns 0 to 6, so column 7 of that row is free for a new button.
        if (GUI.Button(new Rect(dWidth * 6, startY + dHeight * 3, dWidth, dHeight), "Height"))
        {
            BabyDebug.Log("~~~~~~~~~~~~~~Height : " + Screen.height + "~~~~~~~~~~~~~~");
        }
    }

    /// <summary>
    /// This has no direct C# caller. It is reached only through the name string passed to
    /// AddTalmenixWebView.
    /// </summary>
    void TalmenixWebViewCallBack()
    {
        BabyDebug.Log("TalmenixWebViewCallBack");
    }
}
