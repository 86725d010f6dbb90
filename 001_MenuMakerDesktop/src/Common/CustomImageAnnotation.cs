/*
 * Holds one placed image: its id, margin, requested size, rotation, file name and z-layer steps.
 * Outside code can only set these properties, and only the class reads them.
 */
using System;
using System.Collections.Generic;
using Microsoft.Maui;

namespace MenuMakerDesktop.Common
{
    public class CustomImageAnnotation
    {
        public Guid Id { set; private get; }
        public Thickness Margin { set; private get; }
        public double WidthRequest { set; private get; }
        public double HeightRequest { set; private get; }
        public double Rotation { set; private get; }
        public string FileName { set; private get; }
        public List<int> AnnotationsZLayerSteps { set; private get; }
    }
}
