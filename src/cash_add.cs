using UnityEngine;

/// <summary>
/// A cash box. Player adds cash to TotalCash when it hits the box.
/// </summary>
public class cash_add : MonoBehaviour
{
    public int cash;
}
