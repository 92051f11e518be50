using meeticMailing;
using System;
using System.Collections.Generic;

namespace meeticMailing
{
    class SearchProfile
    {
        public System.Collections.Generic.List<meeticMailing.Profile> Profiles { get; set; }
        public System.String ImagesDirectory { get; set; }
    }
}
