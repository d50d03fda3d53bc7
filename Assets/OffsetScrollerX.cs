using UnityEngine;

/// <summary>
/// Changes the shared material, so every renderer using it scrolls; OnDisable restores the offset
/// saved in Start.
/// </summary>
public class OffsetScrollerX : MonoBehaviour {
    public float scrollSpeed;                                   // Velocidade do scrolling, da textura.
    Vector2 savedOffset;                                        // Recebe o valor salvo da textura (lado X)

    void Start () {
        savedOffset = GetComponent<Renderer> ().sharedMaterial.GetTextureOffset ("_MainTex");       // Pega o que está no sharedMaterial(_MainTex) e atribui a variavel savedOffset
    }

    void Update () {                                            // Atribui o campo/pegamos da offset. Usado para scrolling da textura.
        // Repeat wraps to 0..1. For example, speed 0.1 at 12 s gives 0.2, so the texture must tile
        // seamlessly.
        float x = Mathf.Repeat (Time.time * scrollSpeed, 1);    // Recebe o offset da textura junto do tamanho para aplicacao
        Vector2 offset = new Vector2 (x, savedOffset.y);        // Chama o offset para transformar o vetor
        GetComponent<Renderer> ().sharedMaterial.SetTextureOffset ("_MainTex", offset);     // Aplica o offset da variavel na textura
    }

    void OnDisable () {                                         // OnDisable = desativa: usado para chamar um valor de um objeto quando ele é desativado ou sai de cena, para ajudar para outro que entrar
        GetComponent<Renderer> ().sharedMaterial.SetTextureOffset ("_MainTex", savedOffset);    // Recebe o valor salvo salvoOffset em _MainTex
    }
}
