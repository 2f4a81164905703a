using System;
using System.Runtime.InteropServices;
using UDiskAgent;
using Xunit;

public class UDiskAgentTests
{
    private readonly UDiskAgentObjConnectionPoint component = new UDiskAgentObjConnectionPoint();
    private readonly IUDiskAgentObjEvents_Event events;

    public UDiskAgentTests()
    {
        // As the runtime does for a subscription on the component: the provider that the event
        // interface names, built on the component.
        ComEventInterfaceAttribute joined = (ComEventInterfaceAttribute)typeof(IUDiskAgentObjEvents_Event).GetCustomAttributes(typeof(ComEventInterfaceAttribute), false)[0];
        Assert.Equal(typeof(IUDiskAgentObjEvents), joined.SourceInterface);
        events = (IUDiskAgentObjEvents_Event)Activator.CreateInstance(joined.EventProvider, component);
    }

    [Fact]
    public void EachHandlerGetsOnlyItsOwnEvent()
    {
        int clicks = 0, paints = 0;
        events.OnClick += () => clicks++;
        events.OnPaint += () => paints++;
        component.Raise(sink => sink.OnClick());
        Assert.Equal(1, clicks);
        Assert.Equal(0, paints);
        component.Raise(sink => sink.OnPaint());
        Assert.Equal(1, clicks);
        Assert.Equal(1, paints);
    }

    [Fact]
    public void KeyPressHandlerChangesTheKey()
    {
        events.OnKeyPress += delegate (ref short key) { key = 0; };
        short pressed = 13;
        component.Raise(sink => sink.OnKeyPress(ref pressed));
        Assert.Equal(0, pressed);
    }

    [Fact]
    public void HandlerAddedTwiceRunsTwiceUntilRemovedTwice()
    {
        int clicks = 0;
        IUDiskAgentObjEvents_OnClickEventHandler handler = () => clicks++;
        events.OnClick -= handler;
        // Removing the very last subscription releases the connection point as a COM object,
        // which the stand-in isn't; this one stays open.
        events.OnDblClick += () => { };
        events.OnClick += handler;
        events.OnClick += handler;
        component.Raise(sink => sink.OnClick());
        Assert.Equal(2, clicks);
        events.OnClick -= handler;
        component.Raise(sink => sink.OnClick());
        Assert.Equal(3, clicks);
        events.OnClick -= handler;
        events.OnClick -= handler;
        component.Raise(sink => sink.OnClick());
        Assert.Equal(3, clicks);
    }

    [Fact]
    public void DisposeUnadvisesEverySink()
    {
        int raised = 0;
        events.OnClick += () => raised++;
        events.OnActivate += () => raised++;
        ((IDisposable)events).Dispose();
        component.Raise(sink => { sink.OnClick(); sink.OnActivate(); });
        Assert.Equal(0, raised);
    }
}
