using UnityEngine;

/// <summary>
/// 弹出框: a plain dialog shown and hidden by MHUIManager.showGameDialog.
/// </summary>
public class GameDialog : MHGameObject
{
}
