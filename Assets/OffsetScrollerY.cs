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
        float y = Mathf.Repeat (Time.time * scrollSpeed, 1);  
        Vector2 offset = new Vector2 (savedOffset.x, y);    
        GetComponent<Renderer> ().sharedMaterial.SetTextureOffset ("_MainTex", offset);     
    }

    void OnDisable () {    
        GetComponent<Renderer> ().sharedMaterial.SetTextureOffset ("_MainTex", savedOffset);    

    }

}
