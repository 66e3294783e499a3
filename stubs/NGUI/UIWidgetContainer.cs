// Stand-in for the NGUI plug-in, which is not in this repository.
using UnityEngine;

public class UIWidgetContainer : MonoBehaviour
{
}
