// Stand-in for the HTML filter's entity settings. Its default sets are HTML's character entity sets (Latin-1,
// symbols, special; the markup characters quot, amp, lt and gt stay off) and an empty user-defined set.
using System.Net;
using Garletor.FileTypeSupport.Filters.Common.Settings;

namespace Garletor.FileTypeSupport.Filters.Html.Settings.Entity
{
    public class HtmlEntitySettings : EntitySettings
    {
        private const string Latin1 = "nbsp iexcl cent pound curren yen brvbar sect uml copy ordf laquo not shy reg macr deg plusmn sup2 sup3 acute micro para middot cedil sup1 ordm raquo frac14 frac12 frac34 iquest Agrave Aacute Acirc Atilde Auml Aring AElig Ccedil Egrave Eacute Ecirc Euml Igrave Iacute Icirc Iuml ETH Ntilde Ograve Oacute Ocirc Otilde Ouml times Oslash Ugrave Uacute Ucirc Uuml Yacute THORN szlig agrave aacute acirc atilde auml aring aelig ccedil egrave eacute ecirc euml igrave iacute icirc iuml eth ntilde ograve oacute ocirc otilde ouml divide oslash ugrave uacute ucirc uuml yacute thorn yuml";

        private const string Symbols = "fnof Alpha Beta Gamma Delta Epsilon Zeta Eta Theta Iota Kappa Lambda Mu Nu Xi Omicron Pi Rho Sigma Tau Upsilon Phi Chi Psi Omega alpha beta gamma delta epsilon zeta eta theta iota kappa lambda mu nu xi omicron pi rho sigmaf sigma tau upsilon phi chi psi omega thetasym upsih piv bull hellip prime Prime oline frasl weierp image real trade alefsym larr uarr rarr darr harr crarr lArr uArr rArr dArr hArr forall part exist empty nabla isin notin ni prod sum minus lowast radic prop infin ang and or cap cup int there4 sim cong asymp ne equiv le ge sub sup nsub sube supe oplus otimes perp sdot lceil rceil lfloor rfloor lang rang loz spades clubs hearts diams";

        private const string Special = "quot amp lt gt OElig oelig Scaron scaron Yuml circ tilde ensp emsp thinsp zwnj zwj lrm rlm ndash mdash lsquo rsquo sbquo ldquo rdquo bdquo dagger Dagger permil lsaquo rsaquo euro";

        private const string Markup = " quot amp lt gt ";

        public override void PopulateDefaultEntitySets()
        {
            EntitySets.Clear();
            EntitySets.Add(DefaultSet("ISOLAT1", Latin1));
            EntitySets.Add(DefaultSet("HTMLSYMBOL", Symbols));
            EntitySets.Add(DefaultSet("HTMLSPECIAL", Special));
            EntitySets.Add(new EntitySet("USERDEFINED", false, false));
        }

        private static EntitySet DefaultSet(string name, string entityNames)
        {
            var set = new EntitySet(name, true, true) { ApplyOverrides = true };
            foreach (var entityName in entityNames.Split(' '))
            {
                var text = WebUtility.HtmlDecode("&" + entityName + ";");
                if (text.Length == 1)
                {
                    set.AddEntityMapping(new EntityMapping(entityName, text[0], !Markup.Contains(" " + entityName + " ")));
                }
            }
            return set;
        }
    }
}
