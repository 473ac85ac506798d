/*
 * Checks EventCenter's listener table. Listeners with and without an argument hear broadcasts, and
 * removing them stops that.
 */
using System;
using Xunit;

// The scripts keep static state (singletons, EventCenter, PlayerPrefs, the stand-in's scene): one test at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

public class EventCenterTests
{
    [Fact]
    public void ListenersHearBroadcastsUntilRemoved()
    {
        // EventType has no members, so event codes are made by casting numbers.
        var plain = (EventType)1;
        var withArg = (EventType)2;
        int heard = 0;
        string said = null;
        CallBack onPlain = () => heard++;
        CallBack<string> onArg = arg => said = arg;
        EventCenter.AddListener(plain, onPlain);
        EventCenter.AddListener(withArg, onArg);

        EventCenter.BroadCast(plain);
        EventCenter.BroadCast(withArg, "hint");
        Assert.Equal(1, heard);
        Assert.Equal("hint", said);
        // Adding a listener whose argument type differs from the one already registered for that
        // code throws.
        Assert.Throws<Exception>(() => EventCenter.AddListener<int>(plain, arg => { }));

        EventCenter.RemoveListener(plain, onPlain);
        EventCenter.RemoveListener(withArg, onArg);
        EventCenter.BroadCast(plain);
        Assert.Equal(1, heard);
        // Removing from a code that has no listener left also throws.
        Assert.Throws<Exception>(() => EventCenter.RemoveListener(plain, onPlain));
    }
}
