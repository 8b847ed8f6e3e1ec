/*
 * Drives two doctor scripts frame by frame with PlayerLoop.RunFrame. One is a scale pulse,
 * measured over 40 frames and then held once disabled. The other is a trigger whose flags each
 * play one animation and then clear.
 */
using UnityEngine;
using Xunit;

public class EngineJobTests : WorldTest
{
    [Fact]
    public void ScaleToPulsesBetweenItsBoundsAndStopsWhenDisabled()
    {
        DoctorScaleTo pulse = new GameObject("Tool").AddComponent<DoctorScaleTo>();
        pulse.ScaleUp = 1f;
        pulse.ScaleDown = 0.8f;
        pulse.Speed = 0.05f;
        float smallest = 1f, largest = 0f;
        for (int frame = 0; frame < 40; frame++)
        {
            PlayerLoop.RunFrame();
            smallest = System.Math.Min(smallest, pulse.transform.localScale.y);
            largest = System.Math.Max(largest, pulse.transform.localScale.x);
        }
        // The frame that ends the shrink also grows by Speed, so the low point seen is ScaleDown + Speed.
        Assert.InRange(smallest, 0.79f, 0.86f);
        Assert.InRange(largest, 0.99f, 1.06f);

        // The stub skips Update for a disabled behaviour, so the next frame must leave the scale
        // exactly as it was.
        pulse.enabled = false;
        Vector3 held = pulse.transform.localScale;
        PlayerLoop.RunFrame();
        Assert.Equal(held, pulse.transform.localScale);
    }

    [Fact]
    public void TriggerPlaysEachFlaggedAnimationOnce()
    {
        GameObject doctor = new GameObject("Doctor");
        Animator animator = doctor.AddComponent<Animator>();
        DoctorTrigger trigger = doctor.AddComponent<DoctorTrigger>();
        trigger.Isinjection = true;
        PlayerLoop.RunFrame();
        Assert.Equal("DoctorInjection", animator.state);
        Assert.False(trigger.Isinjection);

        // Idle must survive another frame, so a flag that has been cleared does not replay
        // DoctorInjection.
        animator.Play("Idle");
        PlayerLoop.RunFrame();
        Assert.Equal("Idle", animator.state);

        trigger.isCotton = true;
        PlayerLoop.RunFrame();
        Assert.Equal("DoctorCotton", animator.state);
    }
}
