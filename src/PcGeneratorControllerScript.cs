/*
 * Sets up the PC being built. It picks which of the four parts start already installed, shows them
 * through the four pc_ children, and records each installed part in the has_ flags. MoveItemScript
 * sets the remaining flags as parts are dropped in. Once all four flags are true, ScoreScript
 * calls reset, which clears the flags and builds a new PC.
 */
using UnityEngine;

public class PcGeneratorControllerScript : MonoBehaviour
{

    // Start is called before the first frame update
    public GameObject PC;
    public GameObject pc_1;
    public GameObject pc_2;
    public GameObject pc_3;
    public GameObject pc_4;

    public bool has_processador;
    public bool has_memoria;
    public bool has_placadevideo;
    public bool has_hd;

    //sprites
    public Sprite vazio;
    public Sprite memoria;
    public Sprite placadevideo;
    public Sprite processador;
    public Sprite hd;

    /// <summary>
    /// Holds a permutation of 0 to 5. After shuffling, positions 0 to 3 decide the processador,
    /// memoria, placadevideo and hd parts in that order.
    /// </summary>
    public int[] colorslist;

    public void reset()
    {
        this.has_processador = false;
        this.has_memoria = false;
        this.has_placadevideo = false;
        this.has_hd = false;
        colorslist = new int[6];
        colorslist[0]= 0;
        colorslist[1]= 1;
        colorslist[2]= 2;
        colorslist[3]= 3;
        colorslist[4]= 4;
        colorslist[5]= 5;
        Instantiate_PC();
    }
    void Start()
    {
        colorslist = new int[6];
        colorslist[0] = 0 ;
        colorslist[1] = 1;
        colorslist[2] = 2;
        colorslist[3] = 3;
        colorslist[4] = 4;
        colorslist[5] = 5;
        Instantiate_PC();
    }

    public void Instantiate_PC()
    {
        colorslist = Shuffle(colorslist);

        // A part starts installed only if its position holds 0 or 1. Only two of the six values
        // qualify, so between zero and two parts start filled. For example, [3,0,5,1,2,4] fills
        // memoria and hd and leaves the other two vazio.
        Sprite spritepart1 = vazio;
        Sprite spritepart2 = vazio;
        Sprite spritepart3 = vazio;
        Sprite spritepart4 = vazio;
        //escolhendo as partes do pc
            if(colorslist[0]== 0)
            {
                spritepart1 = processador; //processador
                this.has_processador = true;
            }else if(colorslist [0] == 1)
            {
                spritepart1 = processador; //processador
                this.has_processador = true;
            }
        
            if(colorslist[1] == 0)
            {
                spritepart2 = memoria; //memoria
                this.has_memoria = true;
            }else if(colorslist[1] == 1)
            {
                spritepart2 = memoria; //memoria
                this.has_memoria = true;
            }
        
            if(colorslist[2] == 0)
            {
                spritepart3 = placadevideo;//placa de video
                this.has_placadevideo =true;
            }else if(colorslist[2] == 1)
            {
                spritepart3 =placadevideo;//placa de video
                this.has_placadevideo =true;
            }

            if(colorslist[3]== 0)
            {
                spritepart4 = hd;  //hd
                this.has_hd = true;
            }else if(colorslist[3]== 1)
            {
                spritepart4 = hd;  //hd
                this.has_hd = true;
            }

        print(colorslist[0]);

        pc_1.GetComponent<PartPcControllerScript>().Define_Item(spritepart1);
        pc_2.GetComponent<PartPcControllerScript>().Define_Item(spritepart2);
        pc_3.GetComponent<PartPcControllerScript>().Define_Item(spritepart3);
        pc_4.GetComponent<PartPcControllerScript>().Define_Item(spritepart4);

    }

    public int[] Shuffle(int[] decklist)
    {
        for (int t = 0; t < decklist.Length; t++)
        {
            // Swaps each position with a random one, so the array stays a permutation of its
            // values. The array is changed in place and the same array is returned.
            int tmp = decklist[t];
            int r = Random.Range(0, decklist.Length);
            decklist[t] = decklist[r];
            decklist[r] = tmp;
        }
        return decklist;
    }
    // Update is called once per frame
    void Update()
    {

    }
}
