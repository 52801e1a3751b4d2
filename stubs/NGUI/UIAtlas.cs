// Stand-in for NGUI 2.x (UI library): UIAtlas, the sprite sheet that sprites point at. With no art it carries
// nothing but its object.
using UnityEngine;

public class UIAtlas : MonoBehaviour
{
}
