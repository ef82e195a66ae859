using UnityEngine;

public class ScoreScript : MonoBehaviour
{
    // Start is called before the first frame update
    public PcGeneratorControllerScript gen;
    public GenerateCPU estante;
    public GameControllerScript gm;
    void Start()
    {
       // Overrides any Inspector value with the component on this object.
       gen = this.GetComponent<PcGeneratorControllerScript>(); 
    }

    // Update is called once per frame
    void Update()
    {
        // reset leaves at most two flags true, so the condition fails on the next frame and each
        // computer scores once.
        if(this.gen.has_processador && this.gen.has_memoria && this.gen.has_placadevideo && this.gen.has_hd)
        {
            this.gm.AddPoints(5);
            this.gm.AddPcsCount(1);
            this.gen.reset();
            this.estante.setState(GenerateCPU.STATES.GENERATE);
        }
    }
}
