// Stand-in for NGUI's UICamera: mainCamera, the Camera on the scene's UICamera object.
using UnityEngine;

public class UICamera : MonoBehaviour
{
    public static Camera mainCamera => ((UICamera)FindObjectOfType(typeof(UICamera))).GetComponent<Camera>();
}
