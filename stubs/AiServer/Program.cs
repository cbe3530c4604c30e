// Stand-in for the AI services the provider API calls: an OpenAI-compatible chat completions and model
// list endpoint, the Anthropic Messages endpoint, and the Drarovex Cloud engine list and generative
// translation endpoints. It listens on 127.0.0.1 only. Answers are computed from each request: the
// segments it carries ([SEGMENTS] ids, else [SOURCE], else the "id|#|xml|##|" source) are returned as
// their own targets, shaped by the JSON schema the request asks for.
//
//   AiServer <port> [--max-segments N] [--models a,b,...] [--engines src:tgt,...]
//
// --max-segments N answers requests with more than N segments with 400 (as a model would whose
// context is exceeded); --models names the models the model list reports; --engines the language
// pairs of the generative engine the engine list reports. Each request is printed as a line: method, URL, status.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Net;
using System.Text;
using System.Text.RegularExpressions;
using System.Threading.Tasks;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

namespace AiServer
{
    public static class Program
    {
        private static readonly Regex Header = new Regex(@"^\[[A-Z_]+\]$");
        private static readonly Regex SegmentHeader = new Regex(@"^=== id: (.*) ===$");
        private static int _maxSegments = int.MaxValue;
        private static string[] _models = { "stand-in-chat" };
        private static string[] _pairs = { "en-US:de-DE", "en-US:fr-FR" };

        public static int Main(string[] args)
        {
            if (args.Length < 1 || !int.TryParse(args[0], out int port))
            {
                Console.Error.WriteLine("usage: AiServer <port> [--max-segments N] [--models a,b] [--engines src:tgt,...]");
                return 2;
            }
            for (int i = 1; i + 1 < args.Length; i += 2)
            {
                switch (args[i])
                {
                    case "--max-segments": _maxSegments = int.Parse(args[i + 1], CultureInfo.InvariantCulture); break;
                    case "--models": _models = args[i + 1].Split(','); break;
                    case "--engines": _pairs = args[i + 1].Split(','); break;
                    default: Console.Error.WriteLine("unknown option " + args[i]); return 2;
                }
            }

            var listener = new HttpListener();
            listener.Prefixes.Add($"http://127.0.0.1:{port}/");
            listener.Start();
            Console.WriteLine($"AiServer listening on http://127.0.0.1:{port}/");
            while (true)
            {
                var context = listener.GetContext();
                Task.Run(() => Serve(context));
            }
        }

        private static void Serve(HttpListenerContext context)
        {
            int status;
            JToken reply;
            try
            {
                string body = new StreamReader(context.Request.InputStream, Encoding.UTF8).ReadToEnd();
                string path = context.Request.Url.AbsolutePath.TrimEnd('/');
                string method = context.Request.HttpMethod;
                if (method == "POST" && path.EndsWith("/chat/completions")) (status, reply) = ChatCompletion(JObject.Parse(body));
                else if (method == "POST" && path.EndsWith("/messages")) (status, reply) = Messages(JObject.Parse(body));
                else if (method == "GET" && path.EndsWith("/models")) (status, reply) = (200, ModelList());
                else if (method == "GET" && path.EndsWith("/translation-engines")) (status, reply) = Authorized(context.Request) ?? (200, Engines());
                else if (method == "POST" && path.EndsWith("/translate")) (status, reply) = Authorized(context.Request) ?? GenerativeTranslate(JObject.Parse(body));
                else (status, reply) = (404, Error($"No endpoint {method} {path}."));
            }
            catch (Exception ex)
            {
                (status, reply) = (400, Error(ex.Message));
            }

            Console.WriteLine($"{context.Request.HttpMethod} {context.Request.RawUrl} {status}");
            byte[] bytes = Encoding.UTF8.GetBytes(reply.ToString(Formatting.None));
            context.Response.StatusCode = status;
            context.Response.ContentType = "application/json";
            context.Response.ContentLength64 = bytes.Length;
            context.Response.OutputStream.Write(bytes, 0, bytes.Length);
            context.Response.Close();
        }

        private static (int, JToken) ChatCompletion(JObject request)
        {
            var messages = (JArray)request["messages"];
            string user = Text(messages.Last(m => (string)m["role"] == "user")["content"]);
            string system = string.Join("\n", messages.Where(m => (string)m["role"] == "system" || (string)m["role"] == "developer").Select(m => Text(m["content"])));
            var segments = ChatSegments(user);
            if (segments.Count > _maxSegments) return (400, TooMany(segments.Count));

            JToken schema = request["response_format"]?["json_schema"]?["schema"] ?? SchemaIn(system);
            string content = Answer(schema, segments);
            return (200, new JObject
            {
                ["id"] = "chatcmpl-" + Guid.NewGuid().ToString("N"),
                ["object"] = "chat.completion",
                ["created"] = DateTimeOffset.UtcNow.ToUnixTimeSeconds(),
                ["model"] = request["model"],
                ["choices"] = new JArray(new JObject
                {
                    ["index"] = 0,
                    ["message"] = new JObject { ["role"] = "assistant", ["content"] = content, ["refusal"] = null },
                    ["finish_reason"] = "stop",
                    ["logprobs"] = null
                }),
                ["usage"] = Usage(system + user, content, "prompt_tokens", "completion_tokens")
            });
        }

        private static (int, JToken) Messages(JObject request)
        {
            string user = Text(((JArray)request["messages"]).Last(m => (string)m["role"] == "user")["content"]);
            string system = Text(request["system"]);
            var segments = ChatSegments(user);
            if (segments.Count > _maxSegments) return (400, TooMany(segments.Count));

            string content = Answer(SchemaIn(system), segments);
            return (200, new JObject
            {
                ["id"] = "msg_" + Guid.NewGuid().ToString("N"),
                ["type"] = "message",
                ["role"] = "assistant",
                ["model"] = request["model"],
                ["content"] = new JArray(new JObject { ["type"] = "text", ["text"] = content }),
                ["stop_reason"] = "end_turn",
                ["usage"] = Usage(system + user, content, "input_tokens", "output_tokens")
            });
        }

        private static JToken ModelList()
        {
            return new JObject
            {
                ["object"] = "list",
                ["data"] = new JArray(_models.Select(m => new JObject { ["id"] = m, ["object"] = "model", ["created"] = 0, ["owned_by"] = "stand-in" })),
                ["has_more"] = false
            };
        }

        /// <summary>One generative engine over the configured pairs, and one lookup-only engine (no LLM resource).</summary>
        private static JToken Engines()
        {
            JObject Pair(string pair, bool generative)
            {
                var parts = pair.Split(':');
                var resources = new JArray(new JObject { ["type"] = "TM", ["lookup"] = true, ["generativeTranslation"] = false });
                if (generative) resources.AddFirst(new JObject { ["type"] = "LLM", ["lookup"] = false, ["generativeTranslation"] = true });
                return new JObject
                {
                    ["languagePair"] = new JObject { ["source"] = parts[0], ["target"] = parts[1] },
                    ["translationProfileId"] = (generative ? "profile-" : "lookup-") + parts[0] + "-" + parts[1],
                    ["resources"] = resources
                };
            }
            return new JObject
            {
                ["items"] = new JArray(
                    new JObject { ["id"] = "engine-generative", ["name"] = "Generative engine", ["definition"] = new JObject { ["languagePairDefinitions"] = new JArray(_pairs.Select(p => Pair(p, true))) } },
                    new JObject { ["id"] = "engine-lookup", ["name"] = "Lookup engine", ["definition"] = new JObject { ["languagePairDefinitions"] = new JArray(_pairs.Select(p => Pair(p, false))) } }),
                ["itemCount"] = 2
            };
        }

        private static (int, JToken) GenerativeTranslate(JObject request)
        {
            string mode = (string)request["requestMode"];
            if (mode != "Translate" && mode != "Refine") return (400, Error($"Unknown requestMode '{mode}'."));

            string source = (string)request["source"] ?? string.Empty;
            var segments = source.Contains("|#|")
                ? source.Split(new[] { "|##|" }, StringSplitOptions.RemoveEmptyEntries)
                    .Select(s => s.Split(new[] { "|#|" }, 2, StringSplitOptions.None))
                    .Select(p => (Id: p[0], Source: p.Length > 1 ? p[1] : string.Empty)).ToList()
                : new List<(string Id, string Source)> { ("1", source) };
            if (segments.Count > _maxSegments) return (400, TooMany(segments.Count));

            string schema = (string)request["outputDetails"]?["outputSchema"];
            return (200, new JObject
            {
                ["translation"] = Answer(string.IsNullOrEmpty(schema) ? null : JToken.Parse(schema), segments),
                ["languagePairModel"] = new JObject { ["sourceLanguageCode"] = request["sourceLanguage"], ["targetLanguageCode"] = request["targetLanguage"] },
                ["usedTranslationResources"] = new JArray()
            });
        }

        /// <summary>Drarovex Cloud calls need a tenant and an unexpired bearer JWT; null when both are there.</summary>
        private static (int, JToken)? Authorized(HttpListenerRequest request)
        {
            if (string.IsNullOrWhiteSpace(request.Headers["X-LC-Tenant"])) return (400, Error("X-LC-Tenant header is required."));
            string auth = request.Headers["Authorization"] ?? string.Empty;
            string[] parts = auth.StartsWith("Bearer ") ? auth.Substring(7).Split('.') : new string[0];
            try
            {
                string payload = parts.Length == 3 ? parts[1].Replace('-', '+').Replace('_', '/') : throw new FormatException();
                payload += new string('=', (4 - payload.Length % 4) % 4);
                long? exp = (long?)JObject.Parse(Encoding.UTF8.GetString(Convert.FromBase64String(payload)))["exp"];
                if (exp != null && exp <= DateTimeOffset.UtcNow.ToUnixTimeSeconds()) return (401, Error("The access token has expired."));
                return null;
            }
            catch (Exception ex) when (ex is FormatException || ex is JsonException)
            {
                return (401, Error("A bearer JWT is required."));
            }
        }

        /// <summary>The [SEGMENTS] of a batch prompt, else its [SOURCE], else the whole text as one segment.</summary>
        private static List<(string Id, string Source)> ChatSegments(string text)
        {
            var lines = text.Replace("\r\n", "\n").Split('\n');
            var segments = new List<(string Id, string Source)>();
            int start = Array.IndexOf(lines, "[SEGMENTS]");
            if (start >= 0)
            {
                string id = null;
                var body = new List<string>();
                bool inTerms = false;
                void Flush()
                {
                    if (id != null) segments.Add((id, string.Join("\n", body).Trim()));
                    body.Clear();
                }
                foreach (string line in lines.Skip(start + 1))
                {
                    var match = SegmentHeader.Match(line);
                    if (match.Success) { Flush(); id = match.Groups[1].Value; inTerms = false; }
                    else if (line == "[TERMS]") inTerms = true;
                    else if (Header.IsMatch(line)) break;
                    else if (!inTerms && id != null) body.Add(line);
                }
                Flush();
                return segments;
            }

            int source = Array.IndexOf(lines, "[SOURCE]");
            string content = source < 0
                ? text
                : string.Join("\n", lines.Skip(source + 1).TakeWhile(l => !Header.IsMatch(l)));
            segments.Add(("1", content.Trim()));
            return segments;
        }

        /// <summary>The schema a prompt states after its [OUTPUT_SCHEMA] line (the section header, not a mention in a sentence), if any.</summary>
        private static JToken SchemaIn(string system)
        {
            var at = Regex.Match(system, @"^\[OUTPUT_SCHEMA\]\r?$", RegexOptions.Multiline);
            if (!at.Success) return null;
            try { return JToken.Parse(system.Substring(at.Index + at.Length)); }
            catch (JsonException) { return null; }
        }

        /// <summary>
        /// A document satisfying the schema: an array of objects holds one item per segment (each
        /// echoing the segment's id as "Id" and its source as "Translation"/"Target"), other arrays
        /// are empty, other strings empty. Without a schema: the sources, one per line.
        /// </summary>
        private static string Answer(JToken schema, List<(string Id, string Source)> segments)
        {
            if (!(schema is JObject)) return string.Join("\n", segments.Select(s => s.Source));
            return Build((JObject)schema, null, segments, null).ToString(Formatting.None);
        }

        private static JToken Build(JObject schema, string name, List<(string Id, string Source)> segments, (string Id, string Source)? current)
        {
            string type = schema["type"] is JArray types ? types.Select(t => (string)t).First(t => t != "null") : (string)schema["type"];
            switch (type)
            {
                case "object":
                    var result = new JObject();
                    foreach (var property in ((JObject)schema["properties"] ?? new JObject()).Properties())
                    {
                        result[property.Name] = Build((JObject)property.Value, property.Name, segments, current);
                    }
                    return result;
                case "array":
                    var items = schema["items"] as JObject;
                    if (current != null || (string)items?["type"] != "object") return new JArray();
                    return new JArray(segments.Select(s => Build(items, null, segments, s)));
                case "integer":
                case "number":
                    return schema["minimum"] ?? 0;
                case "boolean":
                    return false;
                default:
                    if (string.Equals(name, "Id", StringComparison.OrdinalIgnoreCase)) return current?.Id ?? segments.FirstOrDefault().Id ?? "1";
                    if (string.Equals(name, "Translation", StringComparison.OrdinalIgnoreCase) || string.Equals(name, "Target", StringComparison.OrdinalIgnoreCase))
                    {
                        return current?.Source ?? string.Join("\n", segments.Select(s => s.Source));
                    }
                    return string.Empty;
            }
        }

        private static string Text(JToken content)
        {
            if (content == null) return string.Empty;
            if (content.Type == JTokenType.String) return (string)content;
            return string.Concat(content.Children().Select(part => (string)part["text"] ?? string.Empty));
        }

        private static JObject Usage(string prompt, string completion, string promptName, string completionName)
        {
            int Words(string s) => s.Split((char[])null, StringSplitOptions.RemoveEmptyEntries).Length;
            var usage = new JObject { [promptName] = Words(prompt), [completionName] = Words(completion) };
            if (promptName == "prompt_tokens") usage["total_tokens"] = Words(prompt) + Words(completion);
            return usage;
        }

        private static JObject TooMany(int count)
        {
            var error = Error($"The request carries {count} segments; this server takes at most {_maxSegments}.");
            error["error"]["code"] = "context_length_exceeded";
            return error;
        }

        private static JObject Error(string message)
        {
            return new JObject { ["error"] = new JObject { ["message"] = message, ["type"] = "invalid_request_error" }, ["message"] = message };
        }
    }
}
