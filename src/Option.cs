/*
 * One selectable option row: Set writes its text to the label and stores its choice number, and
 * OnClick raises onClick with that number if anyone subscribed.
 */
using UnityEngine;
using System;

public class Option : MonoBehaviour
{
    public UILabel label;
    public event Action<int> onClick;
    public int choice { get; private set; }

    private void Awake()
    {
    }

    public string content
    {
        set
        {
            label.text = value;
        }
    }

    public void Set(string info, int choice)
    {
        this.content = info;
        this.choice = choice;
    }

    public void Set(OptionData data)
    {
        Set(data.content, data.choice);
    }

    public void OnClick()
    {
        if (onClick != null)
        {
            onClick(choice);
        }
    }
}
