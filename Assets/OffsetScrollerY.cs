using UnityEngine;

/// <summary>
/// Same as OffsetScrollerX on the Y axis.
/// </summary>
public class OffsetScrollerY : MonoBehaviour {      // Basicamente a mesma coisa do anterior, mas ao invés do X, será do Y pros outros 2 cenários.    
    public float scrollSpeed;                                   
    Vector2 savedOffset;                                        

    void Start () {
        savedOffset = GetComponent<Renderer> ().sharedMaterial.GetTextureOffset ("_MainTex");       
    }
 
    void Update () {                                           
        // x here holds the vertical offset.
        float x = Mathf.Repeat (Time.time * scrollSpeed, 1);  
        Vector2 offset = new Vector2 (savedOffset.x, x);    
        GetComponent<Renderer> ().sharedMaterial.SetTextureOffset ("_MainTex", offset);     
    }

    void OnDisable () {    
        GetComponent<Renderer> ().sharedMaterial.SetTextureOffset ("_MainTex", savedOffset);    

    }

}
