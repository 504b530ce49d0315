/*
 * Samples are MediaElements that wait to be played; play stops one first, which rewinds it, so a
 * repeat starts over.
 */
using System;
using System.Windows.Controls;

namespace Sonar
{
    public class SonarSoundEngine
    {
        public MediaElement loadSample(string resourceName)
        {
            return new MediaElement { AutoPlay = false, Source = new Uri(resourceName, UriKind.Relative) };
        }

        public void play(MediaElement sample)
        {
            sample.Stop();
            sample.Play();
        }
    }
}
