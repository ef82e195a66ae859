/*
 * Lets the player drag a part box with the mouse and fit it into a matching PC part. A drag starts
 * on mouse down and follows the cursor until mouse up. When the box's trigger touches a collider
 * with the same tag, that part shows its filled sprite and the matching has_ flag is set on the
 * parent's PcGeneratorControllerScript, which ScoreScript polls. The box is then destroyed.
 */
using UnityEngine;

public class MoveItemScript : MonoBehaviour
{
    private bool isBeingHeld = false;

    void OnMouseDown()
    {
        // Detaching from the slot makes localPosition equal to the world position, which Update
        // relies on while dragging.
        this.transform.parent = null;
        isBeingHeld = true;
    }
    void OnMouseUp()
    {
        isBeingHeld = false;
    }

    void Start()
    {

    }
    void OnTriggerEnter2D(Collider2D col)
    {
        string tag = this.gameObject.tag;
        if (col.gameObject.tag == tag)
        {
            switch (tag)
            {
                case "hd":
                    col.gameObject.GetComponent<SpriteRenderer>().sprite = col.gameObject.GetComponent<PartPcControllerScript>().hd;
                    col.transform.parent.GetComponent<PcGeneratorControllerScript>().has_hd = true;
                    break;
                case "memoria":
                    col.gameObject.GetComponent<SpriteRenderer>().sprite = col.gameObject.GetComponent<PartPcControllerScript>().memoria;
                    col.transform.parent.GetComponent<PcGeneratorControllerScript>().has_memoria = true;
                    break;
                case "placadevideo":
                    col.gameObject.GetComponent<SpriteRenderer>().sprite = col.gameObject.GetComponent<PartPcControllerScript>().placadevideo;
                    col.transform.parent.GetComponent<PcGeneratorControllerScript>().has_placadevideo = true;
                    break;
                case "processador":
                    col.gameObject.GetComponent<SpriteRenderer>().sprite = col.gameObject.GetComponent<PartPcControllerScript>().processador;
                    col.transform.parent.GetComponent<PcGeneratorControllerScript>().has_processador = true;
                    break;
            }
            Destroy(this.gameObject);
        }

    }
    void Update()
    {
        if (isBeingHeld == true)
        {
            Vector3 touchPos = Input.mousePosition;
            touchPos = Camera.main.ScreenToWorldPoint(touchPos);
            // z is set to 0 because the converted point takes the camera's depth.
            this.gameObject.transform.localPosition = new Vector3(touchPos.x, touchPos.y, 0f);
        }
    }
}
