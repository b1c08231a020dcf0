/*
 * Colors a background mesh: Start writes fixed per-vertex colors, and ChangeColor stores new top
 * and bottom colors and passes them to the material's _TopColor and _BottomColor properties.
 */
using UnityEngine;

[RequireComponent(typeof(MeshFilter))]
public class GradientBackground : MonoBehaviour
{
    public Color topColor = Color.blue;
    public Color bottomColor = Color.white;
    public int gradientLayer = 7;

    // Use this for initialization
    void Start ()
    {
        Mesh m = GetComponent<MeshFilter>().mesh;
        // Four entries are written, so the mesh needs exactly four vertices; Unity rejects a
        // colors array whose length differs from the vertex count.
        m.colors = new Color[]{  new Color(1,0,0,1),  new Color(1,0,0,1),  new Color(0,0,1,1),  new Color(0,0,1,1)};
    }
    
    public void ChangeColor(Color colorTop, Color colorBottom)
    {
        topColor = colorTop;
        bottomColor = colorBottom;
        GetComponent<Renderer>().material.SetColor("_TopColor", topColor);
        GetComponent<Renderer>().material.SetColor("_BottomColor", bottomColor);
    }
}
