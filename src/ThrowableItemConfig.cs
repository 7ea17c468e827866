/*
 * Asset, created from the Undying/Cody menu, listing throwable item options, each identified only
 * by an ItemId string.
 */
using System.Collections.Generic;
using UnityEngine;

[CreateAssetMenu(menuName = "Undying/Cody/ThrowableItemConfig")]
public class ThrowableItemConfig : ScriptableObject
{
    public List<ThrowableItemConfigOption> ThrowableItem = new List<ThrowableItemConfigOption>();
}

[System.Serializable]
public class ThrowableItemConfigOption
{
    public string ItemId;
}
