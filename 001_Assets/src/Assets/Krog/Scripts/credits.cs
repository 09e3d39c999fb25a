using System;
using System.Collections;
using Boo.Lang;
using UnityEngine;
using Random = UnityEngine.Random;

[Serializable]
public class credits : MonoBehaviour
{
    public int delay;

    public Font candela;

    public credits()
    {
        delay = 3;
    }

    public virtual IEnumerator Start()
    {
        int a;
        Color color = candela.material.color;
        color.a = a = 1;
        candela.material.color = color;
        guiText.text = "Example Studio & Sample Games presents Krog";
        yield return new WaitForSeconds((float) System.Convert.ToDouble(delay*2));
        StartCoroutine(FadeOut());
        yield return new WaitForSeconds((float) System.Convert.ToDouble(delay/4f));
        StartCoroutine(FadeIn());
        guiText.text = "Concept by Alex Doe";
        yield return new WaitForSeconds((float) System.Convert.ToDouble(delay));
        StartCoroutine(FadeOut());
        yield return new WaitForSeconds((float) System.Convert.ToDouble(delay/4f));
        StartCoroutine(FadeIn());
        guiText.text = "Game & Digital Art by Sam Roe";
        yield return new WaitForSeconds((float) System.Convert.ToDouble(delay));
        StartCoroutine(FadeOut());
        yield return new WaitForSeconds((float) System.Convert.ToDouble(delay/4f));
        StartCoroutine(FadeIn());
        guiText.text = "Edited by Pat Lee";
        yield return new WaitForSeconds((float) System.Convert.ToDouble(delay));
        StartCoroutine(FadeOut());
        yield return new WaitForSeconds((float) System.Convert.ToDouble(delay/4f));
        StartCoroutine(FadeIn());
        guiText.text = "Featuring the music of Chris Poe";
        yield return new WaitForSeconds((float) System.Convert.ToDouble(delay));
        StartCoroutine(FadeOut());
        yield return new WaitForSeconds((float) System.Convert.ToDouble(delay/4f));
        StartCoroutine(FadeIn());
        guiText.text = "Voices by Sam Roe, Jo Roe, and Alex Doe";
        yield return new WaitForSeconds((float) System.Convert.ToDouble(delay));
        StartCoroutine(FadeOut());
    }

    public virtual void Update()
    {
    }

    public virtual IEnumerator FadeOut()
    {
        float a;
        Color color = candela.material.color;
        color.a = a = 0.800000f;
        candela.material.color = color;
        yield return new WaitForSeconds(0.100000f);
        float b;
        Color color2 = candela.material.color;
        color2.a = b = 0.500000f;
        candela.material.color = color2;
        yield return new WaitForSeconds(0.100000f);
        float b2;
        Color color3 = candela.material.color;
        color3.a = b2 = 0.400000f;
        candela.material.color = color3;
        yield return new WaitForSeconds(0.100000f);
        int b3;
        Color color4 = candela.material.color;
        color4.a = b3 = 0;
        candela.material.color = color4;
    }

    public virtual IEnumerator FadeIn()
    {
        float a;
        Color color = candela.material.color;
        color.a = a = 0.200000f;
        candela.material.color = color;
        yield return new WaitForSeconds(0.100000f);
        float b;
        Color color2 = candela.material.color;
        color2.a = b = 0.500000f;
        candela.material.color = color2;
        yield return new WaitForSeconds(0.100000f);
        float b2;
        Color color3 = candela.material.color;
        color3.a = b2 = 0.800000f;
        candela.material.color = color3;
        yield return new WaitForSeconds(0.100000f);
        int b3;
        Color color4 = candela.material.color;
        color4.a = b3 = 1;
        candela.material.color = color4;
    }

    public virtual void Main()
    {
    }
}
