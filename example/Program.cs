// The host's part, which the engine plays in the game: it loads a small scene, then reads commands
// from standard input, one a line, and runs the scripts' lifecycle as the engine would.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Reflection;
using Undying;
using Undying.GameCharacter;
using UnityAtoms.BaseAtoms;
using UnityEngine;

// Names must be set before any GetMask or NameToLayer call. An unnamed layer gives -1, which
// GetMask drops, so the sensor's mask would be 0 and no target could be found.
LayerMask.SetLayerName(8, "PlayerTouchPanel");
LayerMask.SetLayerName(9, "Enemy");

// Looking at the origin from (0, 10, -10) gives forward (0, -0.71, 0.71) and up (0, 0.71, 0.71),
// so mouse rays slant down onto the ground.
var camera = At("Main Camera", 0, 10, -10);
camera.transform.LookAt(Vector3.zero, Vector3.up);
camera.AddComponent<Camera>();
// The ground's top face lies at y = 0, since centre -0.05 and height 0.1 span -0.1 to 0, over 40
// by 40 units.
var ground = new GameObject("Ground") { layer = 8 }.AddComponent<BoxCollider>();
ground.center = new Vector3(0, -0.05f, 0);
ground.size = new Vector3(40, 0.1f, 40);

var sensor = At("Sensor", 0, 1, 0).AddComponent<LockOnTargetSensor>();
Serialize(sensor, "targetLayerMask", (LayerMask)LayerMask.GetMask("Enemy"));
Serialize(sensor, "mainCamera", new GameObjectReference { Value = camera });

var band = At("Band", -1, 1, 0);
var slingshot = new GameObject("Slingshot").AddComponent<SlingshotController>();
Serialize(slingshot, "source1", At("Source1", -1, 1, 0).transform);
Serialize(slingshot, "source2", At("Source2", 1, 1, 0).transform);
Serialize(slingshot, "target", band.transform);

// Agent.Start, run by the first frame, binds the agent into each of Cody's IDataBind<Agent>
// components.
var cody = new GameObject("Cody");
var animator = cody.AddComponent<Animator>();
var reload = ScriptableObject.CreateInstance<ReloadSMB>();
var agent = cody.AddComponent<Agent>();
var goalSensor = cody.AddComponent<CodyGoalTargetSensor>();
cody.AddComponent<ObstacleAvoidanceAgent>();

var conf = ChildAIConf.Instance;
Console.WriteLine($"ChildAIConf: default speed {conf._default_speed}, flee {conf._default_flee[0]}-{conf._default_flee[1]}, " +
    $"safe radius {conf._codySafeRadius}, stop distance {conf.stopMoveDistance}");

var started = new HashSet<GameObject>();
var frame = 0;
string line;
while ((line = Console.ReadLine()) != null)
{
    // Empty entries are dropped, so a blank line gives no words and the null case skips it.
    var words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
    try
    {
        switch (words.FirstOrDefault())
        {
            case null:
                break;
            case "target":
                // Takes name, x, z, priority, hp and aimable, as in "target orc 3 4 2 100 true". A
                // missing word or an unparsable value is reported below as malformed.
                PlaceTarget(words[1], Number(words[2]), Number(words[3]), int.Parse(words[4]), Number(words[5]), bool.Parse(words[6]));
                break;
            case "mouse":
                Input.mousePosition = new Vector3(Number(words[1]), Number(words[2]), 0);
                break;
            case "tab":
                // The key stays down only until the next frame ends, so "tab" reaches the Update
                // and FixedUpdate of that one frame.
                Input.PressKey(KeyCode.Tab);
                break;
            case "progress":
                slingshot.Progress = Number(words[1]);
                break;
            case "reset":
                sensor.ResetLockOnMode();
                break;
            case "sensor":
                sensor.SensorEnable = bool.Parse(words[1]);
                break;
            case "goal":
                // Find sees only active objects. A missing name is turned into a FormatException
                // so the catch reports it instead of Pursue getting null.
                agent.Pursue(GameObject.Find(words[1]) ?? throw new FormatException($"no object named {words[1]}"));
                break;
            case "frame":
                Frame();
                break;
            case "exit":
                reload.OnStateExit(animator, default, 0);
                Console.WriteLine($"{animator.name} left the reload state");
                break;
            case "select":
                sensor.gameObject.SendMessage("OnDrawGizmosSelected");
                break;
            default:
                Console.WriteLine($"unknown command, skipped: {line}");
                break;
        }
    }
    catch (Exception e) when (e is IndexOutOfRangeException || e is FormatException)
    {
        // Only index and format errors are caught here; any other exception ends the loop.
        Console.WriteLine($"malformed command, skipped: {line} ({e.Message})");
    }
}

// Start once for each object new to the frame, then Update and FixedUpdate on the active objects.
void Frame()
{
    // The list is taken before Start runs, so objects made during this frame's calls wait for the
    // next one. Inactive objects, such as a disabled sensor, get no calls.
    var active = GameObject.SceneObjects.Where(o => o.activeSelf).ToList();
    // HashSet.Add is true only the first time, so each object gets Start once, on the first frame
    // it is active.
    foreach (var gameObject in active.Where(started.Add))
        gameObject.SendMessage("Start");
    active.ForEach(o => o.SendMessage("Update"));
    active.ForEach(o => o.SendMessage("FixedUpdate"));
    // Keys are cleared only after both passes, so Update and FixedUpdate both see a key pressed
    // before this frame.
    Input.EndFrame();
    Console.WriteLine($"frame {++frame}: mode {sensor.LockOnMode}, target {sensor.CurrentTarget?.Transform.name ?? "none"}, " +
        $"forward {sensor.CurrentDirection}, band {band.transform.position}, goal {(goalSensor.GoalTarget as GameObject)?.name ?? "none"}");
}

// A target stands on the ground with a box collider on the Enemy layer; placing a name again changes it.
void PlaceTarget(string name, float x, float z, int priority, float hp, bool aimable)
{
    // A name held by an active object without an AimTarget, such as Ground, makes a new target of
    // the same name.
    var target = GameObject.Find(name)?.GetComponent<AimTarget>();
    if (target == null)
    {
        var gameObject = new GameObject(name) { layer = LayerMask.NameToLayer("Enemy") };
        var box = gameObject.AddComponent<BoxCollider>();
        box.center = new Vector3(0, 1, 0);
        box.size = new Vector3(1, 2, 1);
        target = gameObject.AddComponent<AimTarget>();
    }
    target.transform.position = new Vector3(x, 0, z);
    (target.AimPriority, target.Hp, target.Aimable) = (priority, hp, aimable);
}

static float Number(string text) => float.Parse(text, CultureInfo.InvariantCulture);

static GameObject At(string name, float x, float y, float z)
{
    var gameObject = new GameObject(name);
    gameObject.transform.position = new Vector3(x, y, z);
    return gameObject;
}

// Sets a serialized field as the engine's serializer does when it loads the scene.
static void Serialize(object target, string field, object value) => target.GetType()
    .GetField(field, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic).SetValue(target, value);
