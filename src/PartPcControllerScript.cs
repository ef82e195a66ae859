using UnityEngine;

/// <summary>
/// Socket on a computer. MoveItemScript reads the part sprites from here once a matching item
/// lands.
/// </summary>
public class PartPcControllerScript : MonoBehaviour
{

    // Start is called before the first frame update
    //sprites
    public Sprite vazio;
    public Sprite memoria;
    public Sprite placadevideo;
    public Sprite processador;
    public Sprite hd;
    public void Define_Item(Sprite sprite)
    {
        this.GetComponent<SpriteRenderer>().sprite = sprite;
    }
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {

    }
}
