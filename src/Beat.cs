/*
 * Serializable beat record: dX, dY, timeStart and beatSprite persist, while posX, posY and bActive
 * are runtime-only.
 */
using UnityEngine;

[System.Serializable]
public class Beat
{
    [System.NonSerialized]
    public float posX;
    [System.NonSerialized]
    public float posY;
    public float dX;
    public float dY;
    public float timeStart;
    [System.NonSerialized]
    public bool bActive;
    public CScreenObject beatSprite;
}
