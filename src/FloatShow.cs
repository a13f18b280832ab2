/*
 * Formats floats: whole values print plainly, for example 3 as 3, and others with two decimals,
 * for example 3.456 as 3.46.
 */
using UnityEngine;

public class FloatShow : MonoBehaviour
{
    void Start()
    {
    }

    string GetN2(float value)
    {
        if (value == (int)value)
        {
            return value.ToString();
        }
        else // 소숫점을 가진다면
        {
            return value.ToString("N2");
        }
    }

    void Update()
    {
    }
}
