/*
 * Checks namespace prefixes and URIs entered in the grid, showing the first problem found in a
 * message box and returning false. ValidatePrefix and ValidateUri check one row while it is
 * edited, and write back the trimmed value once it is non-blank. AreAllValid checks a whole set in
 * a fixed order: empty prefix, empty URI, the reserved "xmlns" prefix, invalid characters,
 * duplicate prefixes and then duplicate URIs.
 */
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;

namespace Filters.UI.Xml2.NamespaceMapping
{
    public class NamespaceMappingValidator
    {
        public bool ValidatePrefix(NamespaceMapping mapping, List<NamespaceMapping> namespaceMappings)
        {
            // The second test catches whitespace-only text such as "  ", which IsNullOrEmpty lets
            // through.
            if (string.IsNullOrEmpty(mapping.Prefix) || string.IsNullOrWhiteSpace(mapping.Prefix.Trim()))
            {
                MessageBox.Show(StringResources.NamespacesEnterValueForPrefix,
                    StringResources.DetectionErrorDetectedInInputTitle, MessageBoxButtons.OK);
                return false;
            }
            
            // The comparison uses the trimmed text and is case-sensitive, so " xmlns " is rejected
            // here while "XMLNS" moves on to the character check.
            if (mapping.Prefix.Trim() == "xmlns")
            {
                MessageBox.Show(StringResources.NamespacesCannotAddDefaultXmlNS,
                    StringResources.DetectionErrorDetectedInInputTitle, MessageBoxButtons.OK);
                return false;
            }

            // The trimmed prefix is written back into the row, so validation also normalises the
            // value that the grid shows and later saves.
            mapping.Prefix = mapping.Prefix.Trim();
            // A colon is rejected on its own test, and the prefix must also pass
            // ElementNameValidation.IsValid.
            if (mapping.Prefix.Contains(":") || !ElementNameValidation.IsValid(mapping.Prefix))
            {
                MessageBox.Show(StringResources.NamespacesPrefixHasInvalidCharacters,
                    StringResources.DetectionErrorDetectedInInputTitle, MessageBoxButtons.OK);
                return false;
            }
            // The list contains the row itself, so a count above 1 means at least one other row
            // has the exact, case-sensitive same prefix.
            if (namespaceMappings.Count(m => m.Prefix == mapping.Prefix) > 1)
            {
                MessageBox.Show(StringResources.NamespacesSamePrefixAlreadyExists,
                    StringResources.DetectionErrorDetectedInInputTitle, MessageBoxButtons.OK);
                return false;
            }
            return true;
        }

        public bool ValidateUri(NamespaceMapping mapping, List<NamespaceMapping> namespaceMappings)
        {
            if (string.IsNullOrEmpty(mapping.Uri) || string.IsNullOrWhiteSpace(mapping.Uri.Trim()))
            {
                MessageBox.Show(StringResources.NamespacesEnterValueForUri, StringResources.DetectionErrorDetectedInInputTitle, MessageBoxButtons.OK);
                return false;
            }
            mapping.Uri = mapping.Uri.Trim();
            // Compared the same way as prefixes: an exact, case-sensitive match against every row,
            // with the row itself counted once.
            if (namespaceMappings.Count(m => m.Uri == mapping.Uri) > 1)
            {
                MessageBox.Show(StringResources.NamespacesSameUriAlreadyExists, StringResources.DetectionErrorDetectedInInputTitle, MessageBoxButtons.OK);
                return false;
            }
            return true;
        }

        public bool AreAllValid(IEnumerable<NamespaceMapping> namespaceMappings)
        {
            // The sequence is materialised once, because each check below enumerates it and the
            // duplicate checks do so inside a nested loop.
            var mappings = namespaceMappings.ToList();

            if (mappings.Any(x => string.IsNullOrWhiteSpace(x.Prefix)))
            {
                MessageBox.Show(StringResources.EmptyNamespacePrefixFound,
                    StringResources.DetectionErrorDetectedInInputTitle, MessageBoxButtons.OK);
                return false;
            }
            if (mappings.Any(x => string.IsNullOrWhiteSpace(x.Uri)))
            {
                MessageBox.Show(StringResources.EmptyNamespaceUriFound,
                    StringResources.DetectionErrorDetectedInInputTitle, MessageBoxButtons.OK);
                return false;
            }
            // This check is reached only after both empty checks have passed, so Prefix and Uri
            // are non-null here and Trim cannot throw.
            if (mappings.Any(x => x.Prefix.Trim() == "xmlns"))
            {
                MessageBox.Show(StringResources.XmlnsNamespacePrefixFound,
                    StringResources.DetectionErrorDetectedInInputTitle, MessageBoxButtons.OK);
                return false;
            }
            if (mappings.Any(x => x.Prefix.Contains(":") || !ElementNameValidation.IsValid(x.Prefix)))
            {
                MessageBox.Show(StringResources.PrefixWithInvalidCharactersFound,
                    StringResources.DetectionErrorDetectedInInputTitle, MessageBoxButtons.OK);
                return false;
            }
            // For each row, counts the rows with the same trimmed prefix, including itself, and
            // any count of 2 or more is a duplicate. For example, "a" and " a " collide. The cost
            // grows with the square of the row count.
            if (mappings.Any(n1 => mappings.Count(n2 => n1.Prefix.Trim() == n2.Prefix.Trim()) > 1))
            {
                MessageBox.Show(StringResources.DuplicatePrefixesFound,
                    StringResources.DetectionErrorDetectedInInputTitle, MessageBoxButtons.OK);
                return false;
            }
            // The same pairwise test, applied to the trimmed URIs.
            if (mappings.Any(n1 => mappings.Count(n2 => n1.Uri.Trim() == n2.Uri.Trim()) > 1))
            {
                MessageBox.Show(StringResources.DuplicateUrisFound,
                    StringResources.DetectionErrorDetectedInInputTitle, MessageBoxButtons.OK);
                return false;
            }
            return true;
        }
    }

}
