/*
 * Shows a run of credit lines in this object's GUIText, one after another, with a short fade
 * between them. Start is a coroutine that swaps the text and waits, and it launches FadeOut and
 * FadeIn as separate coroutines so each fade runs alongside the waits. Both fades step the alpha
 * of the font material's colour in 0.1 s intervals. Each credit therefore depends on the waits in
 * Start outlasting the fades. Every fade reads its colour back from the font material just before
 * writing it.
 */
using System;
using System.Collections;
using Boo.Lang;
using UnityEngine;
using Random = UnityEngine.Random;

[Serializable]
public class credits : MonoBehaviour
{
    /// <summary>
    /// Base time in seconds that each credit stays up. The first credit gets twice this, and each
    /// gap between credits gets a quarter of it. With the default of 3 that is 6 s, then 3 s per
    /// line, with 0.75 s gaps.
    /// </summary>
    public int delay;

    public Font candela;

    public credits()
    {
        delay = 3;
    }

    public virtual IEnumerator Start()
    {
        // Forces full opacity before the first line, since the material's alpha may have been left
        // at another value.
        Color color = candela.material.color;
        color.a = 1;
        candela.material.color = color;
        guiText.text = "Example Studio & Sample Games presents Krog";
        yield return new WaitForSeconds(delay*2);
        StartCoroutine(FadeOut());
        // The gap of delay/4 (0.75 s at the default) is longer than FadeOut's 0.3 s of steps. The
        // text is therefore fully clear before FadeIn starts.
        yield return new WaitForSeconds(delay/4f);
        // The text is swapped in the same frame FadeIn sets alpha to 0.2. The new line appears
        // faint and then brightens.
        StartCoroutine(FadeIn());
        guiText.text = "Concept by Alex Doe";
        yield return new WaitForSeconds(delay);
        StartCoroutine(FadeOut());
        yield return new WaitForSeconds(delay/4f);
        StartCoroutine(FadeIn());
        guiText.text = "Game & Digital Art by Sam Roe";
        yield return new WaitForSeconds(delay);
        StartCoroutine(FadeOut());
        yield return new WaitForSeconds(delay/4f);
        StartCoroutine(FadeIn());
        guiText.text = "Edited by Pat Lee";
        yield return new WaitForSeconds(delay);
        StartCoroutine(FadeOut());
        yield return new WaitForSeconds(delay/4f);
        StartCoroutine(FadeIn());
        guiText.text = "Featuring the music of Chris Poe";
        yield return new WaitForSeconds(delay);
        StartCoroutine(FadeOut());
        yield return new WaitForSeconds(delay/4f);
        StartCoroutine(FadeIn());
        guiText.text = "Voices by Sam Roe, Jo Roe, and Alex Doe";
        yield return new WaitForSeconds(delay);
        StartCoroutine(FadeOut());
    }

    public virtual void Update()
    {
    }

    /// <summary>
    /// Steps alpha 0.8, 0.5, 0.4, then 0, with 0.1 s between steps, ending transparent after 0.3 s.
    /// </summary>
    public virtual IEnumerator FadeOut()
    {
        Color color = candela.material.color;
        color.a = 0.800000f;
        candela.material.color = color;
        yield return new WaitForSeconds(0.100000f);
        Color color2 = candela.material.color;
        color2.a = 0.500000f;
        candela.material.color = color2;
        yield return new WaitForSeconds(0.100000f);
        Color color3 = candela.material.color;
        color3.a = 0.400000f;
        candela.material.color = color3;
        yield return new WaitForSeconds(0.100000f);
        Color color4 = candela.material.color;
        color4.a = 0;
        candela.material.color = color4;
    }

    /// <summary>
    /// Mirrors FadeOut: alpha 0.2, 0.5, 0.8, then 1, ending fully opaque after 0.3 s.
    /// </summary>
    public virtual IEnumerator FadeIn()
    {
        Color color = candela.material.color;
        color.a = 0.200000f;
        candela.material.color = color;
        yield return new WaitForSeconds(0.100000f);
        Color color2 = candela.material.color;
        color2.a = 0.500000f;
        candela.material.color = color2;
        yield return new WaitForSeconds(0.100000f);
        Color color3 = candela.material.color;
        color3.a = 0.800000f;
        candela.material.color = color3;
        yield return new WaitForSeconds(0.100000f);
        Color color4 = candela.material.color;
        color4.a = 1;
        candela.material.color = color4;
    }

    public virtual void Main()
    {
    }
}
