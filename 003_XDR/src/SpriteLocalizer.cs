/*
 * Swaps a UI Image to one of a set of sprites and keeps every started instance in a static list
 * until it is destroyed, so all of them can be reached later through objectList.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class SpriteLocalizer : MonoBehaviour
{
    private static List<SpriteLocalizer> _objectList = new List<SpriteLocalizer>();
    
    public static List<SpriteLocalizer> objectList {
        get {
            return _objectList;
        }
    }
    
    public bool byCountry;
    public bool byLanguage = true;

    [SerializeField]
    private Image _image;

    [SerializeField]
    private Sprite[] _sprites;

    
    void Start()
    {
        _objectList.Add(this);
        SetSprite();
    }
	
    void OnDestroy()
    {
        _objectList.Remove(this);
    }

    /// <summary>
    /// Always assigns the first sprite, so _sprites needs at least one entry and _image must be
    /// set. byCountry and byLanguage are not read here.
    /// </summary>
    public void SetSprite()
    {
        _image.sprite = _sprites[0];
    }
}
