// Stand-in for NGUI 2.x (UI library): UIAtlas and UIFont, the sprite sheet and the bitmap font that widgets
// point at. With no art they carry nothing but their object.
using UnityEngine;

public class UIAtlas : MonoBehaviour
{
}

public class UIFont : MonoBehaviour
{
}
