/*
 * Each frame picks one of three menu entries from the horizontal axis, highlights only its
 * animator, moves the cursor to its x, and loads its scene on Submit.
 */
using System;
using UnityEngine;

[Serializable]
public class SelectButtons : MonoBehaviour
{
    private int selected;
    public Animator[] animators;
    public GameObject cursor;

    public SelectButtons() => selected = 1;

    public virtual void Start() =>
        animators[selected].SetBool("isSelected", true);

    public virtual void Update()
    {
        // Selection follows the axis live, so releasing input returns to the middle entry; -0.3
        // picks index 0.
        if (Input.GetAxis("Horizontal") == 0) selected = 1;
        else if (Input.GetAxis("Horizontal") < 0) selected = 0;
        else if (Input.GetAxis("Horizontal") > 0) selected = 2;

        for (int index = 0; index < 3; index++)
            animators[index].SetBool("isSelected", false);

        animators[selected].SetBool("isSelected", true);

        Vector3 position = cursor.transform.position;
        // Only x changes, keeping the cursor's height and depth.
        position.x = animators[selected].gameObject.transform.position.x;
        cursor.transform.position = position;

        if (!Input.GetButtonDown("Submit")) return;

        if (selected == 0)
            Application.LoadLevel("CenaCreditos");
        else if (selected == 1)
            Application.LoadLevel("Cena00");
        else if (selected == 2)
            Application.LoadLevel("CenaTutorialVita");
    }
}
