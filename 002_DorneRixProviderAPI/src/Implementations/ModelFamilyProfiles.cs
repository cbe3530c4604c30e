using System;
using System.Collections.Generic;
using System.Text.RegularExpressions;
using DorneRix.Provider.API.Abstractions;
using DorneRix.Provider.API.Configuration;

namespace DorneRix.Provider.API.Implementations
{
    /// <summary>
    /// Host-side model-family knowledge: heuristics that turn a model id into either an
    /// <see cref="DorneRix.Provider.API.Abstractions.ReasoningProfile"/> (used by the AI2AI
    /// execution path, e.g. Default Text Provider) or an
    /// <c>IsReasoningModel</c> flag plus a
    /// reasoning-mode <see cref="DorneRix.Provider.API.Abstractions.ProviderDescriptor"/>
    /// (used by the contract path, e.g. Data Extraction / Model Discovery).
    ///
    /// This is host knowledge rather than plugin knowledge: the host app is the one that
    /// talks to a multitude of plugins and may eventually expose a model-management UI
    /// driven by discovered metadata. Keeping per-family detection here lets the host
    /// override a provider plugin's coarse <c>ReasonsByDefault</c> hint when its own
    /// detection disagrees.
    ///
    /// Detection rules are now a thin fallback. The primary path is provider-native
    /// metadata: <see cref="DorneRix.Provider.API.Abstractions.IModelDiscoveryResult.Models"/>
    /// entries can carry <c>Properties.IsReasoning</c>, sourced directly from each provider's
    /// official API fields (e.g. OpenAI <c>/v1/models/{id}</c>'s <c>reasoning</c> block).
    /// <see cref="TryDetectReasoning"/> remains for autonomous flows (CLI, providers that
    /// haven't shipped native detection yet) and as a guard against missing data.
    /// </summary>
    public static class ModelFamilyProfiles
    {
        // Ordered, case-insensitive regex rules per provider. The host app may supply additional
        // user-editable rules via ProviderConfigurations.json, which are consulted first.
        private static readonly IReadOnlyList<ProviderModelDetectionRules> Rules = new List<ProviderModelDetectionRules>
        {
            new ProviderModelDetectionRules(
                providerId: "openai",
                reasoningPatterns: new[] { @"^o\d", @"^gpt-5" },
                nonReasoningPatterns: new[] { @"^gpt-4", @"^gpt-3" }),

            new ProviderModelDetectionRules(
                providerId: "xai-grok",
                reasoningPatterns: new[] { @"(?<!non-)reasoning", @"^grok-3-mini" },
                nonReasoningPatterns: new[] { @"non-reasoning", @"^grok-2", @"^grok-3$", @"^grok-3-(?!mini)" }),

            new ProviderModelDetectionRules(
                providerId: "gemini-compat",
                reasoningPatterns: new[] { @"gemini-3", @"gemini-2\.5" },
                nonReasoningPatterns: new[] { @"gemini-1", @"gemini-2\.0" }),

            new ProviderModelDetectionRules(
                providerId: "deepseek",
                reasoningPatterns: new[] { @"^deepseek-v4", @"(?<!non-)reasoner", @"^deepseek-r" },
                nonReasoningPatterns: new[] { @"^deepseek-chat$" }),

            new ProviderModelDetectionRules(
                providerId: "anthropic",
                reasoningPatterns: new[] { @"^claude-(opus|sonnet|haiku)-4", @"^claude-(opus|sonnet)-3-7", @"^claude-3-7" },
                nonReasoningPatterns: new[] { @"^claude-3-5", @"^claude-3-", @"^claude-2", @"^claude-instant" }),

            new ProviderModelDetectionRules(
                providerId: "anthropic-compat",
                reasoningPatterns: new[] { @"^claude-(opus|sonnet|haiku)-4", @"^claude-(opus|sonnet)-3-7", @"^claude-3-7" },
                nonReasoningPatterns: new[] { @"^claude-3-5", @"^claude-3-", @"^claude-2", @"^claude-instant" }),

            new ProviderModelDetectionRules(
                providerId: "cohere-compat",
                reasoningPatterns: new[] { @"command-a-reasoning", @"reasoning" },
                nonReasoningPatterns: new[] { @"command-a-03-2025", @"command-r", @"command-r-plus" })
        };

        /// <summary>
        /// Detect whether the given (providerId, modelId) pair should use a reasoning profile.
        /// Returns null when no rule matches (caller decides what to do with an unknown model).
        /// </summary>
        public static bool? TryDetectReasoning(string? providerId, string? modelId)
        {
            // Blank or null model ids never match any rule, so the caller gets the same "unknown"
            // result as an unmatched id.
            if (string.IsNullOrWhiteSpace(modelId))
                return null;

            // 1. User-supplied rules (from ProviderConfigurations.json) take priority.
            foreach (var userRule in ProviderExtensions.UserModelDetectionRulesList)
            {
                // Provider ids compare case-insensitively, so "OpenAI" and "openai" select the
                // same rule set; a null providerId matches only a rule whose own id is null.
                if (!string.Equals(userRule.ProviderId, providerId, StringComparison.OrdinalIgnoreCase))
                    continue;
                var match = MatchPatterns(userRule.ReasoningPatterns, userRule.NonReasoningPatterns, modelId);
                if (match != null) return match;
                // Only the first user rule for this provider is consulted; when it gives no
                // verdict the built-in rules still get a chance, unlike the built-in loop, which
                // stops outright.
                break;
            }

            // 2. Built-in rules.
            foreach (var rule in Rules)
            {
                if (!string.Equals(rule.ProviderId, providerId, StringComparison.OrdinalIgnoreCase))
                    continue;

                // Built-in ids are unique per provider, so only the first match is ever reached;
                // "anthropic" and "anthropic-compat" hold identical patterns under separate ids.
                var match = MatchPatterns(rule.ReasoningPatterns, rule.NonReasoningPatterns, modelId);
                if (match != null) return match;
                // Family known but no rule fired: stop searching to avoid a false positive from a sibling rule.
                return null;
            }
            return null;
        }

        /// <summary>
        /// Returns false on any negative match, true on any positive match, null when neither
        /// fires. Order inside each list does not change the result, only the order between the two
        /// lists does.
        /// </summary>
        private static bool? MatchPatterns(IReadOnlyList<string> reasoningPatterns, IReadOnlyList<string> nonReasoningPatterns, string modelId)
        {
            // Negative patterns are checked first so suffix-style "non-reasoning" variants
            // are not shadowed by a looser positive rule that happens to also match.
            if (nonReasoningPatterns != null)
            {
                foreach (var pattern in nonReasoningPatterns)
                {
                    // Patterns are unanchored unless they carry ^ or $, so "gemini-2.0" also
                    // matches ids with prefixes, e.g. "models/gemini-2.0-flash".
                    if (Regex.IsMatch(modelId, pattern, RegexOptions.IgnoreCase))
                        return false;
                }
            }

            if (reasoningPatterns != null)
            {
                foreach (var pattern in reasoningPatterns)
                {
                    if (Regex.IsMatch(modelId, pattern, RegexOptions.IgnoreCase))
                        return true;
                }
            }

            // Null means "no opinion", which callers must keep distinct from false.
            return null;
        }

        /// <summary>
        /// Resolve the effective supported-parameters catalog for a descriptor + model id,
        /// swapping in the descriptor's reasoning variant whenever the model is (or is
        /// explicitly overridden to be) a reasoning model. Surfaces (plan editor catalog,
        /// user-model editor) call this instead of reading SupportedParameters directly, so
        /// the reasoning variant takes effect everywhere on its own.
        /// </summary>
        public static IReadOnlyDictionary<string, ParameterCapability> ResolveSupportedParameters(
            ProviderDescriptor? descriptor,
            string? modelId,
            bool? isReasoningOverride)
        {
            if (descriptor == null)
                return new Dictionary<string, ParameterCapability>();

            // An explicit override wins even when it is false. Without one, an undetected model
            // (null) counts as non-reasoning.
            var isReasoning = isReasoningOverride ?? TryDetectReasoning(descriptor.Id, modelId) == true;
            // An empty reasoning catalog is treated as absent, so a descriptor without a reasoning
            // variant falls back to its normal catalog.
            if (isReasoning
                && descriptor.ReasoningSupportedParameters != null
                && descriptor.ReasoningSupportedParameters.Count > 0)
            {
                return descriptor.ReasoningSupportedParameters;
            }

            return descriptor.SupportedParameters
                ?? new Dictionary<string, ParameterCapability>();
        }

        private sealed class ProviderModelDetectionRules
        {
            public ProviderModelDetectionRules(string providerId, IReadOnlyList<string> reasoningPatterns, IReadOnlyList<string> nonReasoningPatterns)
            {
                ProviderId = providerId;
                // Null pattern lists become empty lists, so MatchPatterns never sees null from
                // built-in rules.
                ReasoningPatterns = reasoningPatterns ?? new List<string>();
                NonReasoningPatterns = nonReasoningPatterns ?? new List<string>();
            }

            public string ProviderId { get; }
            public IReadOnlyList<string> ReasoningPatterns { get; }
            public IReadOnlyList<string> NonReasoningPatterns { get; }
        }
    }
}
