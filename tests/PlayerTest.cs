using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

// Unity's state is static: the tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>Each test starts from a clean state: no progress, no Java calls or answers, the console kept in `log`.</summary>
public abstract class PlayerTest
{
    protected readonly StringWriter log = new StringWriter();

    protected PlayerTest()
    {
        // The console goes to log, so tests can search what the scripts and Player wrote.
        System.Console.SetOut(log);
        PlayerPrefs.DeleteAll();
        AndroidJavaObject.calls.Clear();
        // Answers are cleared too, so one test's Java answers never reach the next.
        AndroidJavaObject.answers.Clear();
    }

    /// <summary>
    /// Gives the arguments of every recorded call to that method, in call order.
    /// </summary>
    protected static object[][] Java(string method) =>
        AndroidJavaObject.calls.Where(call => call.method == method).Select(call => call.args).ToArray();
}
