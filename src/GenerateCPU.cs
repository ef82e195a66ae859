/*
 * Fills every shelf slot with a fresh random set of part boxes. A small state machine drives it:
 * Start puts it in GENERATE, Update does the work once and moves to WAIT, and ScoreScript calls
 * setState(GENERATE) after each finished PC to refill the shelves. For each slot, the old boxes
 * are destroyed, SlotScript.reset covers the slot again, and up to four part kinds are picked at
 * random. Each box is then placed on the slot child whose tag matches the part.
 */
using System.Collections.Generic;
using UnityEngine;

public class GenerateCPU : MonoBehaviour
{
    public enum STATES
    {
        INIT,
        WAIT,
        GENERATE,
        INGAME,
    }
    // Start is called before the first frame update
    public STATES cur_state;
    public STATES old_state;
    public List<GameObject> slots;
    public float taxaacerto = .8f;
    public GameObject itemprefab;
    void Start()
    {
        this.cur_state = STATES.GENERATE;
        // old_state starts different from cur_state, so the first Update passes the change check
        // and generates at once.
        this.old_state = STATES.WAIT;
    }

    // Update is called once per frame
    void Update()
    {

        switch (this.cur_state)
        {
            case STATES.WAIT:
                break;
            case STATES.GENERATE: //cada slot eh um computador e todos os computadores sao diferentes
                // Generation runs only on the first Update after a switch into GENERATE.
                // setState(WAIT) below makes old_state GENERATE, so a later setState(GENERATE)
                // counts as a change again.
                if ( this.cur_state != this.old_state)
                {
                    List<int> rng_slots = new List<int>();
                    for (int i = 0; i < this.slots.Count; i++)
                    {
                        int num = Random.Range(0, this.slots.Count);
                        while (rng_slots.Contains(num))
                        {
                            num = Random.Range(0, this.slots.Count);
                        }
                        rng_slots.Add(num);
                    }
                    int numero_de_itens = this.slots.Count * 4;

                    foreach (GameObject slot in this.slots)
                    {
                        for (int i = 0; i < slot.transform.childCount; i++)
                        {
                            for (int j = 0; j < slot.transform.GetChild(i).transform.childCount; j++)
                            {
                                // This removes the boxes from the previous round, which sit as
                                // grandchildren of the slot. Destroy takes effect at the end of
                                // the frame.
                                Destroy(slot.transform.GetChild(i).transform.GetChild(j).gameObject);
                            }
                        }
                        slot.GetComponent<SlotScript>().reset();

                        List<int> itemlist = new List<int>() { 0, 0, 0, 0, 0, 0 };
                        //gerando tamanho das caixas
                        rng_slots.Clear();
                        // Builds a random order of the six item indices 0 to 5, retrying until an
                        // unused number comes up.
                        for (int i = 0; i < itemlist.Count; i++)
                        {
                            int num = Random.Range(0, itemlist.Count);
                            while (rng_slots.Contains(num))
                            {
                                num = Random.Range(0, itemlist.Count);
                            }
                            rng_slots.Add(num);
                        }
                        int cur_size = 0;
                        // Gives sizes 2, 3, 4 and so on to the item indices in that random order
                        // until the total reaches numero_de_itens, and the last index takes
                        // whatever is left. With two slots the limit is 8: sizes 2 and 3 make 5,
                        // the next size of 4 would give 9, so that index gets 3 and the loop
                        // stops, leaving three indices at zero.
                        for (int k = 0; k < itemlist.Count; k++)
                        {
                            int sizebox = 1 + k + 1;
                            if (sizebox + cur_size > numero_de_itens)
                            {
                                itemlist[rng_slots[k]] = numero_de_itens - cur_size;
                                break;
                            }
                            else
                            {
                                itemlist[rng_slots[k]] = sizebox;
                                cur_size += sizebox;
                            }
                        }
                        //gerando itens
                        List<int> boolgenerateditems = new List<int>() { 0, 0, 0, 0, 0, 0 };

                        // Makes four random draws of an item index. A repeated index is counted
                        // down again but adds no second box, so a slot gets at most one box per
                        // kind.
                        for (int i = 0; i < 4; i++)
                        {
                            int rnd = Random.Range(0, itemlist.Count);


                            if (itemlist[rnd] - 1 <= 0)
                            {
                                itemlist[rnd] = 0;
                            }
                            else
                            {
                                itemlist[rnd] -= 1;
                            }
                            if (boolgenerateditems[rnd] == 0)
                            {
                                boolgenerateditems[rnd] = 1;
                                //adcionando objeto ao slot
                                if (rnd != 4 && rnd != 5) //desconsiderando lixo
                                {
                                    // Indices 4 and 5 (lixo and vazio in ItemScript) create no
                                    // box.
                                    GameObject itembox = Instantiate(itemprefab);

                                    GameObject obj = itembox.GetComponent<ItemScript>().setSprite(rnd);
                                    for (int child = 0; child < slot.transform.childCount; child++)
                                    {
                                        // setSprite returns the box with its tag already set, so
                                        // the box is moved onto and parented to the first slot
                                        // child with the same tag. If no child matches, the box
                                        // stays unparented where it was created.
                                        if (slot.transform.GetChild(child).gameObject.tag == obj.tag)
                                        {
                                            itembox.transform.position = slot.transform.GetChild(child).gameObject.transform.position;
                                            itembox.transform.rotation = slot.transform.GetChild(child).gameObject.transform.rotation;
                                            itembox.transform.parent = slot.transform.GetChild(child).gameObject.transform;
                                            break;
                                        }
                                    }
                                }

                            }
                        }

                    }
                    this.setState(STATES.WAIT);

                }

                break;

        }
    }

    public void setState(STATES new_state)
    {
        // Records the state being left so that Update can detect the change.
        this.old_state = this.cur_state;
        this.cur_state = new_state;
    }
}
