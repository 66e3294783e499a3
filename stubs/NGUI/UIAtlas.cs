// Stand-in for the NGUI plug-in, which is not in this repository.
using UnityEngine;

/// <summary>The sprite sheet that UISprites draw from (its art is not shipped).</summary>
public class UIAtlas : MonoBehaviour
{
}
