/*
 * Tests FMEventManager with one shared manager and log: each Listen handler records its name and
 * event, and each test publishes events and then compares the log, in order, with what each
 * source's subscriptions should let through.
 */
using System;
using System.Collections.Generic;
using VALMEBEX.Event;
using Xunit;

public class FMEventManagerTests
{
    class Base { }
    class Derived : Base { }

    readonly FMEventManager manager = new();
    readonly List<string> log = new();
    readonly object first = new(), second = new();

    /// <summary>
    /// Entries read name:event, so "a:x" shows that handler a received "x".
    /// </summary>
    void Listen<T>(string name, object source) => manager.Subscribe<T>(e => log.Add($"{name}:{e}"), source);

    void ListenUnderTwoSources()
    {
        Listen<string>("a", first);
        Listen<int>("a", first);
        Listen<string>("b", second);
    }

    void PublishStringAndInt()
    {
        manager.Publish("x");
        manager.Publish(1);
    }

    [Fact]
    public void PublishedEventsReachSubscribers()
    {
        Listen<string>("a", first);
        PublishStringAndInt();
        manager.Publish("y");
        Assert.Equal(new[] { "a:x", "a:y" }, log);
    }

    [Fact]
    public void UnsubscribeStopsOneSourceForOneType()
    {
        ListenUnderTwoSources();
        manager.Unsubscribe<string>(first);
        // first never subscribed to double, so this call must leave its other subscriptions
        // intact.
        manager.Unsubscribe<double>(first);
        PublishStringAndInt();
        Assert.Equal(new[] { "b:x", "a:1" }, log);
    }

    [Fact]
    public void UnsubscribeAllStopsOneSourceForEveryType()
    {
        ListenUnderTwoSources();
        manager.UnsubscribeAll(first);
        PublishStringAndInt();
        Assert.Equal(new[] { "b:x" }, log);
    }

    [Fact]
    public void DispatchRules()
    {
        Listen<Base>("base", first);
        // Base subscribers miss a Derived published as Base, so dispatch follows the event's
        // runtime type, not T.
        manager.Publish<Base>(new Derived());
        Assert.Empty(log);

        // Added mid-publish, b misses "x", and only b hears "y".
        manager.Subscribe<string>(e => { manager.Unsubscribe<string>(first); Listen<string>("b", second); }, first);
        manager.Publish("x");
        manager.Publish("y");
        Assert.Equal(new[] { "b:y" }, log);

        Listen<int>("twice", first);
        Listen<int>("twice", first);
        manager.Publish(1);
        Assert.Equal(new[] { "b:y", "twice:1", "twice:1" }, log);

        // A null event throws and is not skipped.
        Assert.Throws<NullReferenceException>(() => manager.Publish<string>(null));
    }
}
