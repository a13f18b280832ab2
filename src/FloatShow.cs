using UnityEngine;

public class FloatShow : MonoBehaviour
{
    void Start()
    {
    }

    /// <summary>
    /// Whole numbers show with no decimals and others with two, so 3f gives "3" and 3.456f gives
    /// "3.46" in the current culture format.
    /// </summary>
    string GetN2(float A)
    {
        string x = string.Empty;
        if (A == (int)A)
        {
            x = A.ToString();
        }
        else // 소숫점을 가진다면
        {
            x = A.ToString("N2");
        }
        return x;
    }

    void Update()
    {
    }
}
