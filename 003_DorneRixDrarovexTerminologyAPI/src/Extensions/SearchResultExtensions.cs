/*
 * Turns terminology search results into score-calculator result models by copying each result's Id
 * and Text into a new TermResult, keeping input order.
 */
using DorneRix.TerminologyScoreCalculator.Models;
using Garletor.Terminology.TerminologyProvider.Core;
using System.Collections.Generic;

namespace DorneRix.Drarovex.Terminology.API.Extensions
{
    public static class SearchResultExtensions
    {
        public static List<TermResult> ToScoreModels(this IList<SearchResult> searchResults)
        {
                var outputCollection = new List<TermResult>();
                // An empty list gives an empty result, and a null list throws here.
                foreach (var item in searchResults)
                {
                    var converted = new TermResult
                    {
                        Id = item.Id,
                        Text = item.Text,
                    };
                    outputCollection.Add(converted);
                }

                return outputCollection;
            }
        }
    }
