/*
 * Pairs a list of Profile objects with a directory path for images.
 */
using System;
using System.Collections.Generic;

namespace meeticMailing
{
    class SearchProfile
    {
        public List<Profile> Profiles { get; set; }
        public string ImagesDirectory { get; set; }
    }
}
