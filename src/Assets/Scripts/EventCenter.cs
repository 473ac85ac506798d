/*
 * A static, type-checked event bus. Listeners register a CallBack or CallBack<T> delegate under an
 * EventType, and BroadCast invokes all delegates combined under that type. The dictionary lives
 * for the whole process, so listeners stay registered until they are removed, including across
 * scene loads. Each event holds delegates of exactly one type, and adding, removing or
 * broadcasting with another type throws. Removing the last listener deletes the entry, so an event
 * with no listeners broadcasts as a no-op.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public class EventCenter {

    /// <summary>
    /// Maps each event that has listeners to its multicast delegate. RemoveListener drops the key
    /// once that delegate becomes null.
    /// </summary>
    private static Dictionary<EventType, Delegate> m_MeassageAction = new Dictionary<EventType, Delegate>();
    /// <summary>
    /// Creates a null entry for a new event so that the indexer below works. It then throws if the
    /// event already holds a delegate of another type, for example a CallBack&lt;int&gt; listener
    /// added to an event that has CallBack listeners.
    /// </summary>
    private static void OnListenerAdding(EventType  eventType,Delegate callBack)
    {
        if (!m_MeassageAction.ContainsKey(eventType))
        {
            m_MeassageAction.Add(eventType, null);
        }
        Delegate d = m_MeassageAction[eventType];
        if(d != null && d.GetType() != callBack.GetType())
        {
            throw new Exception(string.Format("尝试为事件{0}添加不同类型委托,当前委托类型为{1},要添加的委托类型为{2}",eventType,d.GetType(),callBack.GetType()));
        }
    }
    public static void AddListener(EventType eventType, CallBack callBack)
    {
        OnListenerAdding(eventType, callBack);
        // Delegate.Combine appends to the invocation list, so adding the same method twice makes
        // it run twice per broadcast.
        m_MeassageAction[eventType] = Delegate.Combine(m_MeassageAction[eventType], callBack);
    }

    public static void AddListener<T>(EventType eventType, CallBack<T> callBack)
    {
        OnListenerAdding(eventType, callBack);
        m_MeassageAction[eventType] = Delegate.Combine(m_MeassageAction[eventType], callBack);
    }

    /// <summary>
    /// 移除监听回调
    /// </summary>
    /// <param name="eventType"></param>
    /// <param name="callBack"></param>
    public static void RemoveListener(EventType eventType, CallBack callBack)
    {
        OnListenerRemoving(eventType, callBack);
        m_MeassageAction[eventType] = Delegate.Remove(m_MeassageAction[eventType], callBack);
        OnListenerRemoved(eventType);
    }

    public static void RemoveListener<T>(EventType eventType, CallBack<T> callBack)
    {
        OnListenerRemoving(eventType, callBack);
        m_MeassageAction[eventType] = Delegate.Remove(m_MeassageAction[eventType], callBack);
        OnListenerRemoved(eventType);
    }

    /// <summary>
    /// 广播事件
    /// </summary>
    /// <param name="eventType"></param>
    public static void BroadCast(EventType eventType)
    {
        // An event with no entry is ignored silently, while an entry of another delegate type
        // throws instead of being skipped.
        if (m_MeassageAction.TryGetValue(eventType,out var d))
        {
            if (d is CallBack callback)
                  callback();
            else
            {
                throw new Exception(string.Format("广播事件错误，事件{0}对应委托有不同类型", eventType));
            }
        }
    }

    /// <summary>
    /// 广播事件
    /// </summary>
    /// <param name="eventType"></param>
    /// <param name="arg"></param>
    public static void BroadCast<T>(EventType eventType, T arg)
    {
        // T comes from the argument at the call site and must match the registered type exactly.
        // After AddListener<int>(e, f), BroadCast(e, 5) calls f(5), while BroadCast(e, 5L) throws.
        if (m_MeassageAction.TryGetValue(eventType, out var d))
        {
            if (d is CallBack<T> callback)
                callback(arg);
            else
            {
                throw new Exception(string.Format("广播事件错误，事件{0}对应委托有不同类型", eventType));
            }
        }
    } 

    /// <summary>
    /// Removal needs an existing entry with a non-null delegate of the same type and throws
    /// otherwise. Removing a method that is not in the list passes these checks and leaves the list
    /// unchanged.
    /// </summary>
    private static void OnListenerRemoving(EventType eventType,Delegate callBack)
    {
        if (m_MeassageAction.ContainsKey(eventType))
        {
            Delegate d = m_MeassageAction[eventType];
            if (d == null)
                throw new Exception(string.Format("移除监听错误，事件{0}没有对应的委托", eventType));
            else if(d.GetType()!=callBack.GetType())
            {
                throw new Exception(string.Format("移除监听错误，尝试为事件{0}移除同类型的委托，当前事件类型为{1},要移除的类型为{2}", eventType, d.GetType(), callBack.GetType()));
            }
        }
        else
        {
            throw new Exception(string.Format("移除监听错误，没有事件码{0}", eventType));
        }
    }

    /// <summary>
    /// Keys are kept only for events that still have listeners, so a later RemoveListener on an
    /// emptied event throws the missing-key exception.
    /// </summary>
    private static void OnListenerRemoved(EventType eventType)
    {
        if (m_MeassageAction[eventType] == null)
            m_MeassageAction.Remove(eventType);
    }
}
