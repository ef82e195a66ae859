using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using Xunit;
using static System.FormattableString;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>Each test builds scene 0 with the start's builder and plays it with the start's mouse commands.</summary>
public class GameTests
{
    /// <summary>
    /// Engine, Input and Random are static, so tests run one at a time. The seed goes in before the
    /// build, so whatever the build and first frame draw repeats on every run.
    /// </summary>
    private static GameControllerScript Begin(int seed)
    {
        Random.InitState(seed);
        Engine.LoadScene(0, Scene0.Build);
        Engine.RunFrame(Player.frameTime);
        return Object.FindObjectsOfType<GameControllerScript>()[0];
    }

    private static void Play(string command)
    {
        Assert.True(Player.Command(command), command);
    }

    private static void Drag(GameObject item, GameObject onto)
    {
        Vector3 from = item.transform.position, to = onto.transform.position;
        // The drag starts on the item's centre and ends on the target's centre.
        Play(Invariant($"drag {from.x} {from.y} {to.x} {to.y}"));
    }

    private static string SpriteOf(GameObject go) => go.GetComponent<SpriteRenderer>().sprite?.name;

    private static GameObject Socket(string tag) => Object.FindObjectsOfType<PartPcControllerScript>().First(part => part.gameObject.tag == tag).gameObject;

    /// <summary>
    /// Reads the public has_&lt;tag&gt; field of the one generator by reflection.
    /// </summary>
    private static bool Flag(string tag) => (bool)typeof(PcGeneratorControllerScript).GetField("has_" + tag).GetValue(Object.FindObjectsOfType<PcGeneratorControllerScript>()[0]);

    /// <summary>What the sockets show and the computer's flags, in pc_1..pc_4 order.</summary>
    private static string Computer() => string.Join(", ", Scene0.sockets.Select(tag => SpriteOf(Socket(tag)) + "/" + Flag(tag)));

    private static GameObject[] ShownItems() => Object.FindObjectsOfType<MoveItemScript>().Select(item => item.gameObject).ToArray();

    private static void RevealAll()
    {
        Play("click 10 0");
        Play("click 20 0");
        Play("click 30 0");
    }

    /// <summary>Checks that every slot is covered with hidden items that match their holders, and returns the items.</summary>
    private static List<GameObject> CoveredStock()
    {
        List<GameObject> items = new List<GameObject>();
        foreach (GameObject slot in Object.FindObjectsOfType<GenerateCPU>()[0].slots)
        {
            Assert.Equal(("coberto", 5, true), (SpriteOf(slot), slot.GetComponent<SpriteRenderer>().sortingOrder, slot.GetComponent<BoxCollider2D>().enabled));
            for (int h = 0; h < slot.transform.childCount; h++)
            {
                Transform holder = slot.transform.GetChild(h);
                for (int i = 0; i < holder.childCount; i++)
                {
                    GameObject item = holder.GetChild(i).gameObject;
                    Assert.Equal((holder.gameObject.tag, holder.gameObject.tag, false), (item.tag, SpriteOf(item), item.activeSelf));
                    items.Add(item);
                }
            }
        }
        return items;
    }

    [Fact]
    public void RoundTimerCountsDownThenDropsTheCurtain()
    {
        GameControllerScript gm = Begin(1);
        Play("wait 23");
        Assert.Equal("6", gm.timer.text);
        Assert.Empty(gm.Timer_Text_Anim.triggers);
        Play("wait 1");
        Assert.Equal("5", gm.timer.text);
        Assert.Contains("countdown", gm.Timer_Text_Anim.triggers);
        Assert.True(gm.pc.activeSelf && gm.estante.activeSelf);
        Assert.Empty(gm.cortina_anim.triggers);
        Play("wait 6");
        Assert.Equal("0", gm.timer.text);
        Assert.False(gm.pc.activeSelf || gm.estante.activeSelf);
        Assert.Contains("activate", gm.cortina_anim.triggers);
    }

    [Fact]
    public void RestartBuildsSceneZeroAgain()
    {
        GameControllerScript old = Begin(1);
        Play("click 10 0");
        Play("wait 3");
        Play("restart");
        GameControllerScript gm = Object.FindObjectsOfType<GameControllerScript>()[0];
        Assert.NotSame(old, gm);
        Assert.Equal(("0 Pontos", "29"), (gm.points.text, gm.timer.text));
        CoveredStock();
    }

    [Fact]
    public void ShelvesAreStockedCoveredAndOnlyOnAGenerateRequest()
    {
        Begin(1);
        List<GameObject> items = CoveredStock();
        Assert.NotEmpty(items);
        Play("wait 1");
        // Waiting alone leaves the same items in place.
        Assert.Equal(items, CoveredStock());
        Object.FindObjectsOfType<GenerateCPU>()[0].setState(GenerateCPU.STATES.GENERATE);
        Play("wait 0.1");
        List<GameObject> restocked = CoveredStock();
        Assert.NotEmpty(restocked);
        // A restock replaces every item rather than keeping any.
        Assert.Empty(restocked.Intersect(items));
    }

    [Fact]
    public void RevealingASlotTurnsItRedOnHoverAndCostsThreePointsOnce()
    {
        GameControllerScript gm = Begin(1);
        GameObject slot = Object.FindObjectsOfType<SlotScript>()[0].gameObject;
        Play("move 10 0");
        Assert.Equal(new Color(1f, 0f, 0f, 1f), slot.GetComponent<SpriteRenderer>().color);
        // No active box lies at (0, -5), so the slot gets OnMouseExit.
        Play("move 0 -5");
        Assert.Equal(new Color(1f, 1f, 1f, 1f), slot.GetComponent<SpriteRenderer>().color);
        Play("click 10 0");
        Assert.Equal(("-3 Pontos", "aberto", false), (gm.points.text, SpriteOf(slot), slot.GetComponent<BoxCollider2D>().enabled));
        Assert.NotEmpty(ShownItems());
        Assert.All(ShownItems(), item => Assert.Same(slot.transform, item.transform.parent.parent));
        // The revealed slot's box is off, so a second click there cannot charge again.
        Play("click 10 0");
        Assert.Equal("-3 Pontos", gm.points.text);
    }

    [Fact]
    public void ADraggedItemLeavesTheShelfFollowsTheMouseAndStaysWhereReleased()
    {
        Begin(1);
        Play("click 10 0");
        GameObject item = ShownItems()[0];
        // Shelf items lie on y = 0, so the drag begins on the item itself.
        Play(Invariant($"drag {item.transform.position.x} 0 0 -5"));
        Assert.Null(item.transform.parent);
        Assert.Equal(new Vector3(0f, -5f, 0f), item.transform.position);
        Play("move 5 -5");
        Assert.Equal(new Vector3(0f, -5f, 0f), item.transform.position);
    }

    [Fact]
    public void APartInstallsOnItsOwnSocketOnly()
    {
        Begin(1);
        RevealAll();
        // The chosen item's part is one the computer does not have yet.
        GameObject item = ShownItems().First(shown => !Flag(shown.tag));
        string before = Computer();
        Drag(item, Socket(Scene0.sockets.First(tag => tag != item.tag)));
        Assert.Equal(before, Computer());
        Assert.Contains(item, ShownItems());
        Drag(item, Socket(item.tag));
        Assert.Equal((item.tag, true), (SpriteOf(Socket(item.tag)), Flag(item.tag)));
        Assert.DoesNotContain(item, ShownItems());
    }

    [Fact]
    public void ANewComputerHasUpToTwoPartsShownAsItsFlagsSay()
    {
        // Forty seeds sample the random choice of parts.
        for (int seed = 0; seed < 40; seed++)
        {
            Begin(seed);
            Assert.InRange(Scene0.sockets.Count(Flag), 0, 2);
            Assert.All(Scene0.sockets, tag => Assert.Equal(Flag(tag) ? tag : "vazio", SpriteOf(Socket(tag))));
        }
    }

    [Fact]
    public void ACompleteComputerScoresAndBringsANewComputerAndNewShelves()
    {
        GameControllerScript gm = Begin(1);
        RevealAll();
        // Where runs lazily over the array, so the counter and the flags are read again before
        // each drag. Dragging stops once the first computer counts.
        foreach (GameObject item in ShownItems().Where(item => gm.total_pcs_used == 0 && !Flag(item.tag)))
        {
            Drag(item, Socket(item.tag));
        }
        // Three reveals cost 9 points at 3 each, so the first computer's parts and its completion
        // net +5.
        Assert.Equal(("-4 Pontos", "-4", "1"), (gm.points.text, gm.total_points_text.text, gm.total_pcs_used_text.text));
        Assert.InRange(Scene0.sockets.Count(Flag), 0, 2);
        Assert.Empty(ShownItems());
        Assert.NotEmpty(CoveredStock());
    }

    [Fact]
    public void ShuffleKeepsTheSixValues()
    {
        Begin(1);
        int[] deck = { 0, 1, 2, 3, 4, 5 };
        // Shuffle works in place and hands back the same array.
        Assert.Same(deck, Object.FindObjectsOfType<PcGeneratorControllerScript>()[0].Shuffle(deck));
        Assert.Equal(new[] { 0, 1, 2, 3, 4, 5 }, deck.OrderBy(value => value));
    }

    [Fact]
    public void SetSpriteGivesEachIndexItsTagAndSpriteAndIgnoresOthers()
    {
        Begin(1);
        GameObject prefab = Object.FindObjectsOfType<GenerateCPU>()[0].itemprefab;
        string[] tags = { "processador", "placadevideo", "memoria", "hd", "lixo", "vazio" };
        // Indexes -1 and 6 lie outside the list and must leave the clone with the template's tag
        // and no sprite.
        for (int idx = -1; idx <= tags.Length; idx++)
        {
            GameObject item = Object.Instantiate(prefab).GetComponent<ItemScript>().setSprite(idx);
            string expected = idx >= 0 && idx < tags.Length ? tags[idx] : null;
            Assert.Equal((expected ?? "Untagged", expected), (item.tag, SpriteOf(item)));
        }
    }
}
