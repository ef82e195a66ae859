/*
 * Sets the look of a part box. setSprite turns an item index into a tag and a sprite taken from
 * itens, and GenerateCPU uses the tag on the returned object to find where on a slot the box
 * belongs. The state fields are only set in Start, and the mouse handlers are empty.
 */
using System.Collections.Generic;
using UnityEngine;

public class ItemScript : MonoBehaviour
{
    public enum STATES
    {
        INIT,
        COVERED,
        UNCOVERED
    }
    // Start is called before the first frame update
    public STATES cur_state;
    public STATES old_state ;
    public List<Sprite> itens ;
    void Start()
    {
        this.cur_state = STATES.COVERED;
        this.old_state = STATES.INIT;
    }

    // Update is called once per frame
    void Update()
    {

    }

    /// <summary>
    /// idx must fall within itens. Any value other than 0 to 5 changes nothing and still returns
    /// the object. Each tag used here must exist in the project's tag list, because Unity throws on
    /// an unknown tag.
    /// </summary>
    public GameObject setSprite(int idx)
    {
        //0 - processador
        //1 - placa de video
        //2 - memoria
        //3 - hd
        //4 - lixo
        //5 - default
        switch (idx)
        {
            case 0:
                this.transform.gameObject.tag = "processador";
                this.transform.GetComponent<SpriteRenderer>().sprite = this.itens[idx];
                break;
            case 1:
                this.transform.gameObject.tag = "placadevideo";
                this.transform.GetComponent<SpriteRenderer>().sprite = this.itens[idx];
                break;
            case 2:
                this.transform.gameObject.tag = "memoria";
                this.transform.GetComponent<SpriteRenderer>().sprite = this.itens[idx];
                break;
            case 3:
                this.transform.gameObject.tag = "hd";
                this.transform.GetComponent<SpriteRenderer>().sprite = this.itens[idx];
                break;
            case 4:
                this.transform.gameObject.tag = "lixo";
                this.transform.GetComponent<SpriteRenderer>().sprite = this.itens[idx];
                break;
            case 5:
                this.transform.gameObject.tag = "vazio";
                this.transform.GetComponent<SpriteRenderer>().sprite = this.itens[idx];
                break;
        }
        return this.transform.gameObject;
    }

    public void OnMouseOver()
    {
    }

    public void OnMouseExit()
    {
    }
}
