/*
 * Tests the treatment tool chains of three scenes by replaying presses, drags and waits at world
 * coordinates. In checkup, pills lead to the injection and then to the cotton. In wound, the
 * marker leads to the picker, the glue and the skin piece. Each tool is pressed at its rest point,
 * dragged onto a spot and released. The waits outlast one treatment, so the tool is back at rest
 * when the next drag starts. A tool's spots must all be treated before the next tool's collider is
 * enabled, and the helpers replay earlier stages so that a later test starts at its own tool.
 */
using UnityEngine;
using Xunit;

public class CheckupTests : WorldTest
{
    public CheckupTests()
    {
        Play("load checkup");
    }

    /// <summary>
    /// Two drags from the pill tool's rest point (2.65, 1.15) onto the two pill spots, each
    /// followed by a 3.1 s wait, leave the injection tool enabled.
    /// </summary>
    static void TreatWithPills()
    {
        Play("press 2.65 1.15", "move -0.3 2.3", "release", "wait 3.1", "press 2.65 1.15", "move 0.3 2.3", "release", "wait 3.1");
    }

    /// <summary>
    /// Uses the same pattern for the injection tool's two spots, which leaves the cotton tool
    /// enabled for the test that follows.
    /// </summary>
    static void TreatWithInjection()
    {
        Play("press 2.65 1.15", "move 0 -0.2", "release", "wait 3.1", "press 2.65 1.15", "move 0.6 -0.2", "release", "wait 3.1");
    }

    [Fact]
    public void PillToolTreatsEachSpotThenUnlocksTheInjection()
    {
        Play("press 2.65 1.15", "move -0.3 2.3", "release");
        Assert.Equal("DoctorPillAni", Find("Character").GetComponent<Animator>().state);
        // While a pill treatment is running, the patient sits at y = -0.5, compared to three
        // decimal places.
        Assert.Equal(-0.5f, Find("Patient").transform.position.y, 3);
        Play("wait 3.1");
        Assert.False(Find("PillSpots1").activeSelf);
        Assert.Equal(new Vector3(2.65f, 1.15f, 0f), Find("PillTool").transform.position);
        Assert.False(Find("InjectionTool").GetComponent<BoxCollider>().enabled);

        Play("press 2.65 1.15", "move 0.3 2.3", "release", "wait 3.1");
        // After the last spot the tool object is gone, so Find returns null.
        Assert.Null(Find("PillTool"));
        Assert.True(Find("Stars").activeSelf);
        Assert.True(Find("InjectionPointer").activeSelf);
        Assert.True(Find("InjectionTool").GetComponent<BoxCollider>().enabled);
    }

    [Fact]
    public void InjectionToolTreatsEachSpotOnceThenUnlocksTheCotton()
    {
        TreatWithPills();
        Play("press 2.65 1.15", "move 0 -0.2", "release");
        Assert.True(Find("Injection").activeSelf);
        Assert.Equal("DoctorInjection", Find("Character").GetComponent<Animator>().state);
        Play("wait 3.1");
        Assert.Equal(new Vector3(2.65f, 1.15f, 0f), Find("InjectionTool").transform.position);

        // A second drag onto the first, already treated spot leaves the cotton tool locked, so a
        // spot counts only once.
        Play("press 2.65 1.15", "move 0 -0.2", "release", "wait 3.1");
        Assert.False(Find("InjectionSpots1").activeSelf);
        Assert.False(Find("CottonTool").GetComponent<BoxCollider>().enabled);

        Play("press 2.65 1.15", "move 0.6 -0.2", "release", "wait 3.1");
        Assert.Null(Find("InjectionTool"));
        Assert.True(Find("CottonPointer").activeSelf);
        Assert.True(Find("CottonTool").GetComponent<BoxCollider>().enabled);
    }

    [Fact]
    public void CottonToolTreatsEachSpotOnceThenShowsThePopup()
    {
        TreatWithPills();
        TreatWithInjection();
        // The cotton tool rests at (4.059, 1.05), and the 0.6 s wait checks its sound
        // mid-treatment before 2.5 s more completes it.
        Play("press 4.059 1.05", "move 0 1.3", "release", "wait 0.6");
        Assert.True(Find("CottonTool").GetComponent<AudioSource>().enabled);
        Play("wait 2.5");
        Assert.Equal(new Vector3(4.059f, 1.05f, 0f), Find("CottonTool").transform.position);

        Play("press 4.059 1.05", "move 0 1.3", "release", "wait 3.1");
        Assert.False(Find("CottonSpots1").activeSelf);
        // The popup stays hidden after the repeated spot and appears only once the second spot is
        // done.
        Assert.False(Find("Popup").activeSelf);

        Play("press 4.059 1.05", "move 0.6 1.3", "release", "wait 3.1");
        Assert.Null(Find("CottonTool"));
        Assert.True(Find("Popup").activeSelf);
        Assert.False(Find("Doctor").activeSelf);
    }

    [Fact]
    public void ReleaseWithNoHitPutsTheToolBack()
    {
        // Dragging to a point with no spot shows the pill spots as targets while the tool is held,
        // and releasing there snaps the tool back and hides them again.
        Play("press 2.65 1.15", "move 3 -2");
        Assert.True(Find("PillSpots").activeSelf);
        Play("release");
        Assert.Equal(new Vector3(2.65f, 1.15f, 0f), Find("PillTool").transform.position);
        Assert.True(Find("PillPointer").activeSelf);
        Assert.False(Find("PillSpots").activeSelf);
    }

    [Fact]
    public void PressesDuringATreatmentChangeNothing()
    {
        Play("press 2.65 1.15", "move -0.3 2.3", "release");
        Vector3 treating = Find("PillTool").transform.position;
        // The press lands on the spot where the busy tool sits, but the drag does not move the
        // tool. After the wait, PillSpots2 is still active, so the ignored drag treated nothing.
        Play("press -0.3 2.3", "move 0.3 2.3");
        Assert.Equal(treating, Find("PillTool").transform.position);
        Play("release", "wait 3.1");
        Assert.True(Find("PillSpots2").activeSelf);
        Assert.NotNull(Find("PillTool"));
    }
}

public class WoundTests : WorldTest
{
    public WoundTests()
    {
        Play("load wound");
    }

    static void TreatUpToGlue(bool withGlue)
    {
        // The marker drag waits 2.1 s and the picker drag 1.1 s, and the optional two glue drags
        // let the skin-piece test start at the final tool.
        Play("press -1.7045 -2.46", "move -1 2.4", "release", "wait 2.1", "press -0.56 -2.36", "move 0.9 1.3", "release", "wait 1.1");
        if (withGlue)
            Play("press -1.7045 -2.46", "move 1.1 1.1", "release", "wait 2.1", "press -1.7045 -2.46", "move 1.7 1.1", "release", "wait 2.1");
    }

    [Fact]
    public void MarkerMarksTheWoundThenUnlocksThePicker()
    {
        Play("press -1.7045 -2.46", "move -1 2.4", "release");
        Assert.True(Find("MarkerEffect").activeSelf);
        Play("wait 2.1");
        Assert.Null(Find("MarkerTool"));
        Assert.True(Find("WoundSkin").activeSelf);
        // Finishing the marker removes the DoctorScaleTo component from MarkerPan and enables the
        // one on NextButton.
        Assert.Null(Find("MarkerPan").GetComponent<DoctorScaleTo>());
        Assert.True(Find("NextButton").GetComponent<DoctorScaleTo>().enabled);
        Assert.True(Find("PickerTool").GetComponent<BoxCollider>().enabled);
    }

    [Fact]
    public void PickerLiftsTheSkinThenUnlocksTheGlue()
    {
        Play("press -1.7045 -2.46", "move -1 2.4", "release", "wait 2.1");
        Play("press -0.56 -2.36", "move 0.9 1.3", "release", "wait 0.5");
        Assert.True(Find("PickerEffect").activeSelf);
        // At 0.5 s the picker is still moving, so its y is checked only to lie between -1 and 0.
        Assert.InRange(Find("PickerTool").transform.position.y, -1f, 0f);
        Play("wait 0.6");
        Assert.Null(Find("PickerTool"));
        Assert.True(Find("GlueTool").GetComponent<BoxCollider>().enabled);
    }

    [Fact]
    public void GlueGrowsItsEffectOnEachSpotOnceThenUnlocksTheSkinPiece()
    {
        TreatUpToGlue(false);
        Play("press -1.7045 -2.46", "move 1.1 1.1", "release", "wait 1");
        // The glue effect is at about half scale after 1 s and reaches full scale (1) by 2.1 s.
        Assert.InRange(Find("GlueEffect").transform.localScale.x, 0.4f, 0.6f);
        Play("wait 1.1");
        Assert.Equal(1f, Find("GlueEffect").transform.localScale.x);

        Play("press -1.7045 -2.46", "move 1.1 1.1", "release", "wait 2.1");
        Assert.False(Find("GlueSpots1").activeSelf);
        Assert.False(Find("SkinPieceTool").GetComponent<BoxCollider>().enabled);

        Play("press -1.7045 -2.46", "move 1.7 1.1", "release", "wait 2.1");
        Assert.Null(Find("GlueTool"));
        Assert.True(Find("SkinPieceTool").GetComponent<BoxCollider>().enabled);
    }

    [Fact]
    public void SkinPieceShowsThePopup()
    {
        TreatUpToGlue(true);
        Play("press 1.831 -2.35", "move 0.5 1.7", "release", "wait 0.6");
        Assert.True(Find("Popup").activeSelf);
        Assert.True(Find("Balloon").activeSelf);
        Assert.False(Find("AfterCotton").activeSelf);
    }
}

public class SprayTests : WorldTest
{
    public SprayTests()
    {
        Play("load spray");
    }

    [Fact]
    public void SprayTreatsTheTwelvePimplesInTurnThenShowsNext()
    {
        // One press and release starts the spray. After 3.8 s, Pimple1 is cleared while Pimple2 is
        // still showing and Next is hidden.
        Play("press 0.1 -4.66", "release", "wait 3.8");
        Assert.False(Find("Pimple1").activeSelf);
        Assert.True(Find("Pimple2").activeSelf);
        Assert.False(Find("NextButton").activeSelf);

        // 3.8 s plus 42 s gives 45.8 s, which covers twelve 3.8 s treatments (45.6 s). By then
        // pimples 2 to 12 are hidden, Pimple1 is active again and Next is shown.
        Play("wait 42");
        for (int i = 2; i <= 12; i++)
            Assert.False(Find("Pimple" + i).activeSelf);
        Assert.True(Find("Pimple1").activeSelf);
        Assert.True(Find("NextButton").activeSelf);
    }

    [Fact]
    public void DrugButtonSwitchesTheSkinToolToTheAdviceTool()
    {
        Play("press 6 -3");
        Assert.True(Find("AdviceTool").activeSelf);
        Assert.False(Find("SkinTool").activeSelf);
        Assert.False(Find("LeftArrow").activeSelf);
        // Switching tools also changes the drug button's collider height to 0.44.
        Assert.Equal(0.44f, Find("DrugButton").GetComponent<BoxCollider>().size.y);
    }

    [Fact]
    public void CottonMaskIsTakenAndApplied()
    {
        // A press with no release holds the mask, so the animator shows DoctorDrag, and releasing
        // it switches to DoctorApply.
        Play("press 6 2");
        Assert.True(Find("CottonMaskPart1").activeSelf);
        Assert.Equal("DoctorDrag", Find("Doctor").GetComponent<Animator>().state);
        Play("release");
        Assert.True(Find("CottonMaskPart0").activeSelf);
        Assert.Equal("DoctorApply", Find("Doctor").GetComponent<Animator>().state);
    }

    [Fact]
    public void GlowFadesInOnceThenStops()
    {
        Play("wait 1");
        // After 1 s the glow's alpha has reached 1, within a 0.03 margin, and its fade component
        // is disabled, so the fade runs only once.
        Assert.InRange(Find("Glow").GetComponent<tk2dSprite>().color.a, 1f, 1.03f);
        Assert.False(Find("Glow").GetComponent<DoctorFadeInOut>().enabled);
    }
}
