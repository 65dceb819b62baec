using UnityEngine;

/// <summary>
/// A step of a level's mission: inits on Start, the first step starts itself, and the last step's
/// completion posts "MissionComplete".
/// </summary>
public class MissionNode : MonoBehaviour
{
    public bool isActive;
    public bool firstNode;
    public MissionNode[] nextNodes = new MissionNode[0];

    protected virtual void Start()
    {
        MissionInit();
        if (firstNode)
        {
            MissionStart();
        }
    }

    public virtual void MissionInit()
    {
        isActive = false;
    }

    public virtual void MissionStart()
    {
        Debug.Log("MissionNode MissionStart " + name);
        isActive = true;
    }

    public virtual void MissionComplete()
    {
        isActive = false;
    }

    public void StartNextNodes()
    {
        if (nextNodes.Length == 0)
        {
            NotificationCenter.DefaultCenter.PostNotification(this, "MissionComplete");
            return;
        }
        foreach (MissionNode node in nextNodes)
        {
            node.MissionStart();
        }
    }
}
