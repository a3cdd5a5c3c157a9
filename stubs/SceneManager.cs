// A stand-in for the Unity engine's UnityEngine.SceneManagement.
using System;

namespace UnityEngine.SceneManagement;

public static class SceneManager
{
    // Set by the host, which builds the scenes.
    public static Action<int> build;
    public static int buildIndex;
    internal static int? next;
    public static void LoadScene(int sceneBuildIndex) => next = sceneBuildIndex;
}
