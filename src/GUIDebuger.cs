/*
 * Draws an on-screen debug overlay with Unity's immediate-mode GUI. Static Log methods build typed
 * entries and push them to the front of a bounded list, which is held by a hidden instance that is
 * created on first use and kept across scenes. Each OnGUI call rescales sizes from the screen
 * height and walks the list newest first. Each drawing routine returns the y offset where the next
 * entry starts. Text, matrix, texture, watched-object and callback entries stack downward, while
 * screen-position and rectangle markers are drawn in place from a 1x1 white texture tinted by
 * GUI.color and take no row.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public class GUIDebuger : MonoBehaviour
{
    /// <summary>
    /// Tag read by DrawData to choose which subclass an entry is cast to and how it is drawn.
    /// </summary>
    private enum MessageType
    {
        Message,
        TagMessage,
        Matrix,
        Texture,
        ScreenPos,
        Rect,
        Object,
        CallBack
    }
    private class DataList
    {
        public int Capacity { get; private set; }
        public List<DebugData> List { get; set; }

        public DataList(int capacity)
        {
            Capacity = capacity;
            List = new List<DebugData>();
        }

        public void Insert(int index, DebugData data)
        {
            List.Insert(index, data);
            // Every log method inserts at index 0, so the oldest entry sits at the tail and is the
            // one dropped; because the check is >= Capacity, the list settles at Capacity-1
            // entries, e.g. 34 for the 35 set in Init.
            if (List.Count >= Capacity)
            {
                List.RemoveAt(List.Count-1);
            }
        }
    }
    private class DebugData
    {
        /// <summary>
        /// Each subclass constructor assigns this after its base constructor has run, so the most
        /// derived value wins, e.g. DebugListener replaces the Message value set by DebugMessage
        /// with Object.
        /// </summary>
        public MessageType Type { get; protected set; }
        public Color GUIColor;

        public DebugData(Color color)
        {
            GUIColor = color;
        }

        public DebugData() : this(Color.white)
        {
        }
    }

    private class DebugMessage : DebugData
    {
        public string Message;

        public DebugMessage(string message) : this(message, Color.white)
        {
        }

        public DebugMessage(string message, Color color) : base(color)
        {
            Type = MessageType.Message;
            Message = message;
        }
    }

    private class DebugListener : DebugMessage
    {
        public object ListenObject;

        public DebugListener(string message, object listenObject, Color color)
            : base(message, color)
        {
            Type = MessageType.Object;
            ListenObject = listenObject;
        }

        public DebugListener(string message, object listenObject)
            : this(message, listenObject, Color.white)
        {
        }
    }
    
    public delegate object DebugCallBackDelegate();
    private class DebugCallBack : DebugMessage
    {
        public DebugCallBackDelegate CallBack;

        public DebugCallBack(string message, DebugCallBackDelegate callBack, Color color)
            : base(message, color)
        {
            Type = MessageType.CallBack;
            CallBack = callBack;
        }

        public DebugCallBack(string message, DebugCallBackDelegate callBack)
            : this(message, callBack, Color.white)
        {
        }
    }
    private class DebugTagMessage : DebugMessage
    {
        public string Tag;

        public DebugTagMessage(string message, string tag, Color color)
            : base(message, color)
        {
            Tag = tag;
            Type = MessageType.TagMessage;
        }

        public DebugTagMessage(string message, string tag)
            : this(message, tag, Color.white)
        {
        }
    }

    private class DebugMatrixMessage : DebugMessage
    {
        public Matrix4x4 Matrix;

        public DebugMatrixMessage(string message, Matrix4x4 matrix, Color color)
            : base(message, color)
        {
            Matrix = matrix;
            Type = MessageType.Matrix;
        }

        public DebugMatrixMessage(string message, Matrix4x4 matrix)
            : this(message, matrix, Color.white)
        {
        }

        /// <summary>
        /// A null message makes DrawMatrix skip its caption row.
        /// </summary>
        public DebugMatrixMessage(Matrix4x4 matrix, Color color)
            : this(null, matrix, color)
        {
        }

        public DebugMatrixMessage(Matrix4x4 matrix)
            : this(null, matrix, Color.white)
        {
        }
    }

    private class DebugTextureMessage : DebugMessage
    {
        public Texture2D Texture;

        public DebugTextureMessage(string message, Texture2D texture, Color color)
            : base(message, color)
        {
            Texture = texture;
            Type = MessageType.Texture;
        }

        public DebugTextureMessage(Texture2D texture)
            : this(null, texture, Color.white)
        {
        }
    }

    private class DebugRectMessage : DebugData
    {
        public Rect Rect;

        public DebugRectMessage(Rect rect, Color color)
            : base(color)
        {
            Rect = rect;
            Type = MessageType.Rect;
        }

        public DebugRectMessage(Rect rect)
            : this(rect, Color.white)
        {
        }
    }

    private class DebugScreenPosMessage : DebugData
    {
        public Vector2 ScreenPosition;

        public DebugScreenPosMessage(Vector2 screenPos, Color color)
            : base(color)
        {
            ScreenPosition = screenPos;
            Type = MessageType.ScreenPos;
        }

        public DebugScreenPosMessage(Vector2 screenPos)
            : this(screenPos, Color.white)
        {
        }
    }

    DataList dataList;
    static GUIDebuger instance;
    /// <summary>
    /// 1x1 white texture, stretched into thin lines and tinted through GUI.color to draw the
    /// markers.
    /// </summary>
    Texture2D canva;
    /// <summary>
    /// Row height, marker/texture width and label font size in pixels; Init seeds them and
    /// ResetSize overwrites them on every OnGUI pass.
    /// </summary>
    int rectHeight;
    int texWidth;
    int fontSize;

    protected static GUIDebuger Instance
    {
        get
        {
            // Created on first use by any static method: a hidden GameObject carrying this
            // component, set up by Init before it is returned.
            if (instance == null)
            {
                instance = new GameObject("GUIDebuger", new Type[] { typeof(GUIDebuger) }).GetComponent<GUIDebuger>();
                instance.gameObject.hideFlags = HideFlags.HideInHierarchy;
                instance.Init();
            }
            return instance;
        }
    }

    public bool ClearOnSceneChange { get; set; }

    void Init()
    {
        rectHeight = 25;
        texWidth = 40;
        fontSize = 16;
        // Keeps the overlay and its entries across scene loads; OnLevelWasLoaded then decides
        // whether to empty them.
        DontDestroyOnLoad(gameObject);
        canva = new Texture2D(1, 1);
        canva.SetPixel(0, 0, Color.white);
        canva.Apply();
        dataList = new DataList(35);
    }

    void OnLevelWasLoaded(int level)
    {
        if (ClearOnSceneChange)
        {
            Clear();
        }
    }



    /// <summary>
    /// Goes through Instance, so calling it before anything is logged still creates the overlay;
    /// clearConsole also clears Unity's developer console.
    /// </summary>
    public static void Clear(bool clearConsole = false)
    {
        Instance.dataList.List.Clear();
        if (clearConsole)
        {
            Debug.ClearDeveloperConsole();
        }
    }


    public static void LogMessage(string message, Color color)
    {
        Instance.dataList.Insert(0, new DebugMessage(message, color));
    }


    public static void LogTagMessage(string message, string tag, Color color)
    {
        Instance.dataList.Insert(0, new DebugTagMessage(message, tag, color));
    }


    public static void Log(string message)
    {
        LogMessage(message, Color.white);
    }

    public static void LogError(string message)
    {
        LogMessage(message, Color.red);
    }

    /// <summary>
    /// Shown in red as the caller's message, a colon, then the exception's Message.
    /// </summary>
    public static void LogException(Exception exception, string message)
    {
        LogMessage(message + ":" + exception.Message, Color.red);
    }

    public static void LogWarning(string message)
    {
        LogMessage(message, Color.yellow);
    }

    public static void LogMatrix4x4(string message, Matrix4x4 matrix, Color color)
    {
        Instance.dataList.Insert(0, new DebugMatrixMessage(message, matrix, color));
    }


    public static void LogTexture(string message, Texture2D texture, Color color)
    {
        Instance.dataList.Insert(0, new DebugTextureMessage(message, texture, color));
    }


    public static void LogScreenPosition(Vector2 screenPos, Color color)
    {
        Instance.dataList.Insert(0, new DebugScreenPosMessage(screenPos, color));
    }


    public static void LogRect(Rect rect, Color color)
    {
        Instance.dataList.Insert(0, new DebugRectMessage(rect, color));
    }


    /// <summary>
    /// The object itself is stored, not its text; DrawData calls ToString on every repaint, so the
    /// row follows the object's current state.
    /// </summary>
    public static void DebugObject(string message, object listenObject, Color color)
    {
        Instance.dataList.Insert(0, new DebugListener(message, listenObject, color));
    }


    /// <summary>
    /// The delegate is invoked on every OnGUI pass and its result's ToString is shown, giving a
    /// live readout.
    /// </summary>
    public static void ListenCallBack(string message, DebugCallBackDelegate callBack, Color color)
    {
        Instance.dataList.Insert(0, new DebugCallBack(message, callBack, color));
    }

    void OnGUI()
    {
        // Sizes follow the current screen height, so the layout tracks resolution changes; height
        // starts at the top edge and each DrawData call returns where the next row begins.
        ResetSize();
        GUI.skin.label.fontSize = fontSize;
        int height = 0;
        foreach (DebugData data in dataList.List)
        {
            height = DrawData(data, height);
        }
    }

    void ResetSize()
    {
        // With a 1000 px tall screen this gives row 29, font 20 and texture width 95, each
        // truncated by the int cast.
        rectHeight = (int)(Screen.height * 0.029947916f);
        fontSize = (int)(Screen.height * 0.020833334f);
        texWidth = (int)(Screen.height * 0.0952381f);
    }

    int DrawData(DebugData data, int height)
    {
        // Text-like cases return the advanced y; ScreenPos and Rect break out and return height
        // unchanged, so markers never push later rows down.
        switch (data.Type)
        {
            case MessageType.Message:
               return DrawMessage((data as DebugMessage).Message, data.GUIColor, height);
            case MessageType.TagMessage:
               return DrawMessage((data as DebugTagMessage).Tag + ":," + (data as DebugTagMessage).Message, data.GUIColor, height);
            case MessageType.Matrix:
                return DrawMatrix((data as DebugMatrixMessage).Message, (data as DebugMatrixMessage).Matrix, data.GUIColor, height);
            case MessageType.Texture:
                return DrawTexture((data as DebugTextureMessage).Message, (data as DebugTextureMessage).Texture, data.GUIColor, height);
            case MessageType.ScreenPos:
                var point = (data as DebugScreenPosMessage).ScreenPosition;
                GUI.color = data.GUIColor;
                // Crosshair made of a texWidth-long horizontal line centred on the point and a
                // vertical line of the same length; y is flipped with Screen.height - y because
                // GUI y grows downward while the logged position is measured from the bottom.
                GUI.DrawTexture(new Rect(point.x - texWidth / 2, Screen.height - point.y, texWidth, 1), canva);
                GUI.DrawTexture(new Rect(point.x, Screen.height - point.y - texWidth / 2, 1, texWidth), canva);
                break;
            case MessageType.Rect:
                var rect = (data as DebugRectMessage).Rect;
                GUI.color = data.GUIColor;
                // Four 1 px edges with the rect's y measured from the bottom: for (10, 20, 100,
                // 50) on a 1000 px screen the horizontal lines lie at GUI y 980 and 930, and the
                // sides span 930 to 980.
                GUI.DrawTexture(new Rect(rect.x, Screen.height - rect.y, rect.width, 1), canva);
                GUI.DrawTexture(new Rect(rect.x, Screen.height - rect.y - rect.height, 1, rect.height), canva);
                GUI.DrawTexture(new Rect(rect.x + rect.width, Screen.height - rect.y - rect.height, 1, rect.height), canva);
                GUI.DrawTexture(new Rect(rect.x, Screen.height - rect.y - rect.height, rect.width, 1), canva);
                break;
            case MessageType.Object:
                var listener = data as DebugListener;
                // ToString is called on each repaint, so the text reflects the object at draw time
                // rather than when it was logged.
                return DrawMessage(listener.Message + ":" + listener.ListenObject.ToString(), data.GUIColor, height);
            case MessageType.CallBack:
                var callback = data as DebugCallBack;
                return DrawMessage(callback.Message + ":" + callback.CallBack().ToString(), data.GUIColor, height);
            default:
                break;
        }
        return height;
    }

    int DrawMessage(string message, Color color, int height)
    {
        GUI.color = color;
        // One full-width row at the current y; returns the y just below it.
        GUI.Label(new Rect(0, height, Screen.width, rectHeight), message);
        return height + rectHeight;
    }

    int DrawMatrix(string message, Matrix4x4 matrix, Color color, int height)
    {
        GUI.color = color;
        // Optional caption row; the null message from the matrix-only constructors skips it, so a
        // matrix takes four or five rows.
        if (!string.IsNullOrEmpty(message))
        {
            GUI.Label(new Rect(0, height, Screen.width, rectHeight), message);
            height += rectHeight;
        }
        for (int i = 0; i < 4; i++)
        {
            var str = string.Empty;
            for (int j = 0; j < 4; j++)
                str += matrix[i, j].ToString("#0.00").PadRight(12, ' ') + ",";
            GUI.Label(new Rect(0, height, Screen.width, rectHeight), str);
            height += rectHeight;
        }
        return height;
    }

    int DrawTexture(string message, Texture2D texture, Color color, int height)
    {
        GUI.color = color;
        if (!string.IsNullOrEmpty(message))
        {
            GUI.Label(new Rect(0, height, Screen.width, rectHeight), message);
            height += rectHeight;
        }
        // Reset so the image itself is drawn untinted; only the caption takes the entry's colour.
        GUI.color = Color.white;
        // Keeps the aspect ratio at texWidth wide: a 256x128 texture with texWidth 95 gives 95 *
        // 0.5 = 47.5, truncated to 47.
        var texHeight = (int)(texWidth * (float)texture.height / texture.width);
        GUI.DrawTexture(new Rect(0, height, texWidth, texHeight), texture);
        return height + texHeight;
    }
}
