#:project ../src/VALMEBEX.Event.csproj
// Does the engine's part: creates the component, as a game's scripts would call it.
using VALMEBEX.Event;

var manager = new FMEventManager();
object first = new(), second = new();
manager.Subscribe<string>(word => Console.WriteLine($"first got {word}"), first);
manager.Subscribe<string>(word => Console.WriteLine($"second got {word}"), second);
foreach (string word in args) manager.Publish(word);
manager.Unsubscribe<string>(first);
Console.WriteLine("after first unsubscribed:");
foreach (string word in args) manager.Publish(word);
