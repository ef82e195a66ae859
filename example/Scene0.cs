using System.Collections.Generic;
using System.Reflection;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Builds scene 0 in code, with the objects and fields that the editor's scene would have wired.
/// The shelf lies along y = 0 (slots at x = 10, 20, 30, each with holders at x - 3, - 1, + 1, + 3), the
/// computer along y = 10 (sockets pc_1..pc_4 at x = 17, 19, 21, 23).
/// </summary>
public static class Scene0
{
    /// <summary>Holder tags in a slot, left to right.</summary>
    public static readonly string[] holders = { "processador", "placadevideo", "memoria", "hd" };
    /// <summary>Socket tags of pc_1..pc_4, in the order PcGeneratorControllerScript fills them.</summary>
    public static readonly string[] sockets = { "processador", "memoria", "placadevideo", "hd" };

    public static void Build()
    {
        // Camera.main takes the first camera, and each frame's mouse handling needs one.
        new GameObject("Main Camera").AddComponent<Camera>();
        GameObject pc = new GameObject("pc");
        pc.transform.position = new Vector3(20f, 10f, 0f);
        GameObject estante = new GameObject("estante");
        GameObject cortina = new GameObject("cortina");

        GameControllerScript gm = new GameObject("GameController").AddComponent<GameControllerScript>();
        gm.timer = Label("timer");
        // The animator sits on the timer label's object, so the screen lists it as "timer
        // triggers".
        gm.Timer_Text_Anim = gm.timer.gameObject.AddComponent<Animator>();
        gm.points = Label("points");
        gm.total_points_text = Label("total_points");
        gm.total_pcs_used_text = Label("total_pcs_used");
        gm.cortina = cortina;
        gm.cortina_anim = cortina.AddComponent<Animator>();
        gm.pc = pc;
        gm.estante = estante;

        PcGeneratorControllerScript generator = pc.AddComponent<PcGeneratorControllerScript>();
        WireSprites(generator);
        GameObject[] parts = new GameObject[4];
        for (int i = 0; i < parts.Length; i++)
        {
            // Sockets are 2 apart and 1.5 wide, so a point over one never falls in its neighbour's
            // box.
            parts[i] = Box("pc_" + (i + 1), sockets[i], pc.transform, new Vector3(-3f + 2 * i, 0f, 0f), new Vector2(1.5f, 1.5f));
            WireSprites(parts[i].AddComponent<PartPcControllerScript>());
        }
        generator.pc_1 = parts[0];
        generator.pc_2 = parts[1];
        generator.pc_3 = parts[2];
        generator.pc_4 = parts[3];

        GameObject item = Box("item", "Untagged", null, new Vector3(0f, -10f, 0f), new Vector2(1.5f, 1.5f));
        // Order 2 lets a shown item take the mouse from a box left at the default order 0.
        item.GetComponent<SpriteRenderer>().sortingOrder = 2;
        item.AddComponent<ItemScript>().itens = new List<Sprite>
        {
            new Sprite("processador"), new Sprite("placadevideo"), new Sprite("memoria"), new Sprite("hd"), new Sprite("lixo"), new Sprite("vazio"),
        };
        item.AddComponent<MoveItemScript>();
        // While inactive, the template gets no messages and FindObjectsOfType does not find it.
        // Clones copy that inactive state.
        item.SetActive(false);

        GenerateCPU shelf = estante.AddComponent<GenerateCPU>();
        shelf.itemprefab = item;
        shelf.slots = new List<GameObject>();
        for (int s = 0; s < 3; s++)
        {
            // Slot boxes are 8 wide and 10 apart, so the holders at ± 3 lie inside their slot and
            // no two slots touch.
            GameObject slot = Box("slot" + (s + 1), "Untagged", estante.transform, new Vector3(10f * (s + 1), 0f, 0f), new Vector2(8f, 2f));
            SlotScript slotScript = slot.AddComponent<SlotScript>();
            slotScript.state = new List<Sprite> { new Sprite("coberto"), new Sprite("aberto") };
            slotScript.gm = gm;
            for (int h = 0; h < holders.Length; h++)
            {
                // Holders have no box: they only give the items a tag and a place.
                GameObject holder = new GameObject(holders[h]) { tag = holders[h] };
                holder.transform.parent = slot.transform;
                holder.transform.localPosition = new Vector3(-3f + 2 * h, 0f, 0f);
            }
            shelf.slots.Add(slot);
        }

        ScoreScript score = pc.AddComponent<ScoreScript>();
        score.estante = shelf;
        score.gm = gm;
    }

    private static Text Label(string name)
    {
        return new GameObject(name).AddComponent<Text>();
    }

    private static GameObject Box(string name, string tag, Transform parent, Vector3 localPosition, Vector2 size)
    {
        GameObject go = new GameObject(name) { tag = tag };
        go.transform.parent = parent;
        go.transform.localPosition = localPosition;
        go.AddComponent<SpriteRenderer>();
        go.AddComponent<BoxCollider2D>().size = size;
        return go;
    }

    /// <summary>Each Sprite field gets a blank placeholder named after the field, the part it shows.</summary>
    private static void WireSprites(MonoBehaviour script)
    {
        foreach (FieldInfo field in script.GetType().GetFields())
        {
            if (field.FieldType == typeof(Sprite))
            {
                field.SetValue(script, new Sprite(field.Name));
            }
        }
    }
}
