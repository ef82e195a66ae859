/*
 * Covers a shelf slot. While covered, it turns red under the mouse, and a primary-button click
 * costs three points and opens it: the collider is disabled, the open sprite is shown, and the
 * part boxes placed by GenerateCPU are activated. GenerateCPU calls reset before refilling, which
 * closes the slot again.
 */
using System.Collections.Generic;
using UnityEngine;

public class SlotScript : MonoBehaviour
{
    public enum STATES
    {
        INIT,
        COVERED,
        UNCOVERED
    }
    // Start is called before the first frame update
    public STATES cur_state;
    /// <summary>
    /// Index 0 is the closed sprite and index 1 the open one.
    /// </summary>
    public List<Sprite> state;

    public GameControllerScript gm ;
    void Start()
    {
        this.cur_state = STATES.COVERED;
    }

    // Update is called once per frame
    void Update()
    {

    }

    public void OnMouseOver()
    {
        if (this.cur_state == STATES.COVERED)
        {
            this.transform.GetComponent<SpriteRenderer>().color = new Color(1f, 0, 0, 1f);
            if (Input.GetMouseButtonDown(0))
            {
                this.gm.AddPoints(-3); //perde tres pontos
                // With the collider off, the slot gets no further mouse events, so one opening
                // cannot be charged twice.
                this.transform.GetComponent<BoxCollider2D>().enabled = false;
                this.transform.GetComponent<SpriteRenderer>().sprite = this.state[1];
                this.transform.GetComponent<SpriteRenderer>().sortingOrder = 1;
                this.transform.GetComponent<SpriteRenderer>().color = new Color(1f, 1f, 1f, 1f);
                for (int i = 0; i < this.transform.childCount; i++)
                {
                    for (int j = 0; j < this.transform.GetChild(i).gameObject.transform.childCount; j++)
                    {
                        this.transform.GetChild(i).gameObject.transform.GetChild(j).gameObject.SetActive(true);
                    }
                }
                this.cur_state = STATES.UNCOVERED;
            }
        }
    }

    public void OnMouseExit()
    {
        if (this.cur_state == STATES.COVERED)
        {
            this.transform.GetComponent<SpriteRenderer>().color = new Color(1f, 1f, 1f, 1f);
        }
    }

    public void reset()
    {
        this.cur_state = STATES.COVERED;
        this.transform.GetComponent<BoxCollider2D>().enabled = true;
        this.transform.GetComponent<SpriteRenderer>().sprite = this.state[0];
        // Restores the sorting order 5 used while closed; opening lowers it to 1.
        this.transform.GetComponent<SpriteRenderer>().sortingOrder = 5;

    }
}
