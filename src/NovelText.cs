/*
 * Base for scripted scenes: each instance captures the three message-system singletons, and
 * subclasses implement Execute.
 */
using UnityEngine;

public abstract class NovelText
{
    protected GameSystem system = GameSystem.Instance;
    protected SubMessageSystem subSystem = SubMessageSystem.Instance;
    protected OnceMessageSystem onceSystem = OnceMessageSystem.Instance;

    public abstract void Execute();
}
