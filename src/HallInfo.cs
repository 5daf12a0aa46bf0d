/*
 * Serializable Inspector record that pairs a hall type with a model id, with hidden runtime object
 * and transform slots.
 */
using System;
using UnityEngine;

[Serializable]
public class HallInfo {
  public HallType type;
  public int modelId;

  [HideInInspector]
  public GameObject obj;

  [HideInInspector]
  public Transform trans;
}
