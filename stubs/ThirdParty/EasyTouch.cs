// Stand-in for Easy Touch Controls (ETCJoystick, ETCAxis): written from src/'s calls.
using System;
using UnityEngine;
using UnityEngine.Events;

public class ETCAxis
{
    public float axisValue;
}

public class ETCJoystick : MonoBehaviour
{
    [Serializable] public class OnMoveStartHandler : UnityEvent { }
    [Serializable] public class OnMoveHandler : UnityEvent<Vector2> { }
    [Serializable] public class OnMoveEndHandler : UnityEvent { }

    public OnMoveStartHandler onMoveStart = new OnMoveStartHandler();
    public OnMoveHandler onMove = new OnMoveHandler();
    public OnMoveEndHandler onMoveEnd = new OnMoveEndHandler();
    public ETCAxis axisX = new ETCAxis();
    public ETCAxis axisY = new ETCAxis();

    private bool m_Moving;

    // Test knob: the stick is held at (x, y) in -1..1; the first call starts the move.
    public void Move(Vector2 axis)
    {
        axisX.axisValue = axis.x;
        axisY.axisValue = axis.y;
        if (!m_Moving)
        {
            m_Moving = true;
            onMoveStart.Invoke();
        }
        onMove.Invoke(axis);
    }

    // Test knob: the stick is let go.
    public void Release()
    {
        axisX.axisValue = 0f;
        axisY.axisValue = 0f;
        if (m_Moving)
        {
            m_Moving = false;
            onMoveEnd.Invoke();
        }
    }
}
