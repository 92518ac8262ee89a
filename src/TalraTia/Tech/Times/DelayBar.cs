/*
 * Shows a Delay countdown as a row of fillable images that fill one after another. Initialize
 * keeps only the innermost child images. StartCountdown shows the bar empty, and each Tick redraws
 * it from the timer's percentage.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

namespace TalraTia.Tech.Times
{
  public class DelayBar : Delay
  {
    private List<Image> images;
    public bool isInversed;

    protected override void Initialize()
    {
      base.Initialize();
      List<Image> foundImages = new List<Image>();
      foreach (Image childImage in this.GetComponentsInChildren<Image>(true))
      {
        if (childImage != null)
          foundImages.Add(childImage);
      }
      List<Image> parentImages = new List<Image>();
      foreach (Image image in foundImages)
      {
        int index = foundImages.IndexOf(image);
        // An image counts as a container when the next found image is nested under it, which
        // relies on children coming right after their parent in the returned order.
        if (index < foundImages.Count - 1 && foundImages[index + 1].transform.IsChildOf(image.transform))
          parentImages.Add(image);
      }
      foreach (Image parentImage in parentImages)
        foundImages.Remove(parentImage);
      this.images = foundImages;
    }

    public override void StartCountdown()
    {
      base.StartCountdown();
      this.UpdateImage(0.0f);
    }

    protected override void Tick(Timer _timer) => this.UpdateImage(_timer.Pourcentage);

    private void UpdateImage(float _pourcentage)
    {
      int index = 0;
      if (this.images.Count == 0)
        return;
      // Example: 4 images at 0.6 gives 2.4; images 0 and 1 fill, image 2 gets 0.4. Past 100% the
      // bar stays full.
      float fill = Mathf.Clamp01(_pourcentage) * this.images.Count;
      // Strictly greater keeps a whole fill on the last image: 2 images at 1.0 leave index 1 at 1,
      // not past the end.
      while (fill > 1.0f)
      {
        this.images[index].fillAmount = 1f;
        ++index;
        fill -= 1f;
      }
      // Inversion only flips the partial image; full ones stay at 1.
      if (!this.isInversed)
        this.images[index].fillAmount = fill;
      else
        this.images[index].fillAmount = 1f - fill;
      // The images past it are emptied, as a countdown started again after a fuller run left them.
      for (int i = index + 1; i < this.images.Count; ++i)
        this.images[i].fillAmount = 0f;
    }
  }
}
