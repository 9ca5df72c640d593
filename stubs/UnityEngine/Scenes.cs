// Stand-in for UnityEngine.SceneManagement: scenes are built by the start, by build index.
using System;
using System.Collections.Generic;
using UnityEngine;

namespace UnityEngine.SceneManagement
{
    public static class SceneManager
    {
        /// <summary>The build's scenes, in build index order; the start fills this list.</summary>
        public static readonly List<Action> scenes = new List<Action>();

        static readonly List<AsyncOperation> pending = new List<AsyncOperation>();

        public static void LoadScene(int sceneBuildIndex)
        {
            pending.Clear();
            PlayerLoop.Load(scenes[sceneBuildIndex]);
        }

        public static AsyncOperation LoadSceneAsync(int sceneBuildIndex)
        {
            var operation = new AsyncOperation(sceneBuildIndex);
            pending.Add(operation);
            return operation;
        }

        /// <summary>A scene is loaded (progress 0.9) a frame after it is asked for, and replaces the current one once activation is allowed.</summary>
        internal static void ActivatePending()
        {
            foreach (var operation in pending.ToArray())
            {
                operation.progress = 0.9f;
                if (operation.allowSceneActivation)
                {
                    LoadScene(operation.sceneBuildIndex);
                    operation.progress = 1f;
                    operation.isDone = true;
                    return;
                }
            }
        }
    }
}

namespace UnityEngine
{
    public class AsyncOperation : CustomYieldInstruction
    {
        internal readonly int sceneBuildIndex;

        internal AsyncOperation(int sceneBuildIndex)
        {
            this.sceneBuildIndex = sceneBuildIndex;
        }

        public bool allowSceneActivation = true;
        public float progress { get; internal set; }
        public bool isDone { get; internal set; }
        public override bool keepWaiting => !isDone;
    }
}
