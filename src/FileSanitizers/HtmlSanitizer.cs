using Aspose.Html;
using Aspose.Html.Dom;
using System;
using System.Linq;
using System.Diagnostics;
using System.IO;
using System.Text;
using System.Web;
using System.Text.RegularExpressions;

namespace MelbeTor.FileSanitizers;

public sealed class HtmlSanitizer
{
    private readonly SanitizationContext _ctx;

    // Documents longer than this skip the regex pre-process pass
    private const int MaxPreProcessLength = 2_000_000;

    internal HtmlSanitizer(SanitizationContext ctx)
    {
        _ctx = ctx;
    }

    /// <summary>
    /// Sanitizes HTML content, removing or neutralizing dangerous elements (scripts, iframes,
    /// objects, event handlers, and dangerous URL schemes).
    /// Files are pre-processed on the raw string before a single DOM pass via Aspose.Html;
    /// strings go straight to the DOM pass.
    /// </summary>
    /// <param name="htmlContent">The HTML content to sanitize.</param>
    /// <param name="isFile">Whether the content is a file path.</param>
    public string SanitizeHtml(string htmlContent, bool isFile = false)
    {
        try
        {
            if (string.IsNullOrEmpty(htmlContent))
            {
                _ctx.Report("HTML content is null or empty, returning empty sanitized content", MelbeTor.Structures.ProgressTypes.Information);
                return string.Empty;
            }

            Stopwatch swTotal = Stopwatch.StartNew();
            _ctx.Report($"Starting sanitization of HTML content (Mode: {_ctx.Mode})", MelbeTor.Structures.ProgressTypes.Information);

            if (_ctx.Mode == FileSanitizer.SanitationModes.None)
            {
                _ctx.Report("Sanitization mode is None, skipping all sanitization for HTML content", MelbeTor.Structures.ProgressTypes.Information);
                return htmlContent;
            }

            var config = new Aspose.Html.Configuration
            {
                // Disable script execution while parsing
                Security = Aspose.Html.Sandbox.Scripts
            };

            if (isFile)
            {
                return SanitizeHtmlFile(htmlContent, config, swTotal);
            }
            else
            {
                return SanitizeHtmlString(htmlContent, config, swTotal);
            }
        }
        catch (Exception ex)
        {
            _ctx.Report($"Error sanitizing HTML content: {ex.Message}", MelbeTor.Structures.ProgressTypes.Error);
            throw;
        }
    }

    private string SanitizeHtmlFile(string filePath, Aspose.Html.Configuration config, Stopwatch stopwatchTotal)
    {
        if (!File.Exists(filePath))
        {
            throw new FileNotFoundException($"HTML file not found: {filePath}");
        }

        // Output goes next to the input with a "_san" suffix, e.g. "C:\in\page.html" becomes
        // "C:\in\page_san.html". An existing file of that name is overwritten. The temp path is
        // used only when GetDirectoryName returns null.
        string outputFilePath = Path.Combine(
            Path.GetDirectoryName(filePath) ?? Path.GetTempPath(),
            $"{Path.GetFileNameWithoutExtension(filePath)}_san{Path.GetExtension(filePath)}");

        // Read raw text as UTF-8.
        string rawHtml = File.ReadAllText(filePath, Encoding.UTF8);

        // Phase 1: fast raw-string cleanup (regex-based).
        rawHtml = PreProcessRawHtml(rawHtml);

        // Resolve base URI against the file location for correct relative URL resolution.
        var baseUri = new Uri(Path.GetFullPath(filePath));

        // Phase 2: Aspose.Html parse + single DOM sanitation pass.
        var swParse = Stopwatch.StartNew();
        Aspose.Html.HTMLDocument? document = null;
        // SafeExecute swallows the exception only when SafeMode is on. Otherwise it propagates to
        // SanitizeHtml, which reports and rethrows it. So a null document below means safe mode
        // skipped a failed parse.
        _ctx.SafeExecute(() => document = new Aspose.Html.HTMLDocument(rawHtml, baseUri.ToString(), config), "HTML parse (file)");
        swParse.Stop();

        if (document is null)
        {
            // This uses the same threshold as PreProcessRawHtml, so it detects that rawHtml came
            // back unmodified.
            if (rawHtml.Length > MaxPreProcessLength)
            {
                // Too large for the pre-process pass and no DOM pass ran, so nothing was cleaned.
                File.WriteAllText(outputFilePath, string.Empty, Encoding.UTF8);
                _ctx.Report($"HTML file too large for pre-process and DOM parser unavailable; content discarded -> {outputFilePath}", MelbeTor.Structures.ProgressTypes.Error);
                return outputFilePath;
            }

            // Parse failed and was skipped in safe mode — write pre-processed HTML only.
            File.WriteAllText(outputFilePath, rawHtml, Encoding.UTF8);
            _ctx.Report($"HTML file sanitized via pre-process only (DOM parser unavailable) -> {outputFilePath}", MelbeTor.Structures.ProgressTypes.Information);
            return outputFilePath;
        }

        using HTMLDocument parsedDocument = document;
        var swDom = Stopwatch.StartNew();
        // The using above disposes the document when this method returns, after OuterHTML has been
        // read.
        SanitizeHtmlDom(document);
        swDom.Stop();

        var swWrite = Stopwatch.StartNew();
        // Serialize the root element's markup.
        string outer = document.DocumentElement?.OuterHTML ?? string.Empty;
        File.WriteAllText(outputFilePath, outer, Encoding.UTF8);
        swWrite.Stop();

        _ctx.Report($"HTML file sanitized (parse {swParse.ElapsedMilliseconds}ms, DOM {swDom.ElapsedMilliseconds}ms, write {swWrite.ElapsedMilliseconds}ms, total {stopwatchTotal.ElapsedMilliseconds}ms) -> {outputFilePath}", MelbeTor.Structures.ProgressTypes.Information);
        return outputFilePath;
    }

    private string SanitizeHtmlString(string htmlContent, Aspose.Html.Configuration config, Stopwatch stopwatchTotal)
    {
        // Phase 0: Ensure character encoding is preserved to prevent mojibake (Unknown characters)
        if (!htmlContent.Contains("<meta charset", StringComparison.OrdinalIgnoreCase))
        {
            // Only the first "<head" match is used, and the tag is inserted right after its
            // closing ">", e.g. "<head><title>" becomes "<head>\n<meta charset=\"UTF-8\"><title>".
            // This tells the parser that the stream built below is UTF-8.
            int headIdx = htmlContent.IndexOf("<head", StringComparison.OrdinalIgnoreCase);
            if (headIdx != -1)
            {
                int endOfStart = htmlContent.IndexOf(">", headIdx, StringComparison.Ordinal);
                if (endOfStart != -1)
                {
                    htmlContent = htmlContent.Insert(endOfStart + 1, "\n<meta charset=\"UTF-8\">");
                }
            }
        }

        // Phase 1: Aspose.Html parse + single DOM pass.
        byte[] utf8Bytes = Encoding.UTF8.GetBytes(htmlContent);
        Aspose.Html.HTMLDocument? document = null;
        var swParse = Stopwatch.StartNew();
        _ctx.SafeExecute(() =>
        {
            using var stream = new MemoryStream(utf8Bytes);
            // A base of "about:blank" means relative URLs resolve against no real location, unlike
            // the file path used for files.
            document = new Aspose.Html.HTMLDocument(stream, "about:blank", config);
        }, "HTML parse (string)");
        swParse.Stop();

        if (document is null)
        {
            // The string path never pre-processed, but PreProcessRawHtml applies the same limit,
            // so content over it would come back uncleaned.
            if (htmlContent.Length > MaxPreProcessLength)
            {
                // Too large for the pre-process pass and no DOM pass ran, so nothing was cleaned.
                _ctx.Report("HTML content too large for pre-process and DOM parser unavailable; content discarded", MelbeTor.Structures.ProgressTypes.Error);
                return string.Empty;
            }

            // Parse failed and was skipped in safe mode — apply pre-process only and return result.
            _ctx.Report("HTML content sanitized via pre-process only (DOM parser unavailable)", MelbeTor.Structures.ProgressTypes.Information);
            return PreProcessRawHtml(htmlContent);
        }

        using HTMLDocument parsedDocument = document;
        var swDom = Stopwatch.StartNew();

        SanitizeHtmlDom(document);

        swDom.Stop();

        var swExtract = Stopwatch.StartNew();
        // Serialize the root element's markup.
        string result = document.DocumentElement?.OuterHTML ?? string.Empty;
        swExtract.Stop();

        _ctx.Report($"HTML content sanitized (parse {swParse.ElapsedMilliseconds}ms, DOM {swDom.ElapsedMilliseconds}ms, extract {swExtract.ElapsedMilliseconds}ms, total {stopwatchTotal.ElapsedMilliseconds}ms)", MelbeTor.Structures.ProgressTypes.Information);

        return result;
    }

// ---------------------------------------------------------------------
// PHASE 1 — Fast pre-processing on raw HTML string (regex-based)
//
// This step is intentionally lenient. It removes the most obvious and
// dangerous content before the DOM parser runs.
// ---------------------------------------------------------------------
    internal string PreProcessRawHtml(string html)
    {
        try
        {
            // Soft size cap: very large documents skip the deep pass to save memory
            if (html.Length > MaxPreProcessLength)
            {
                // Returns the input unchanged. Callers compare against the same constant to know
                // that nothing was cleaned.
                _ctx.Report($"HTML size {html.Length} chars exceeds 2,000,000. Skipping deep pre-process.", MelbeTor.Structures.ProgressTypes.Information);
                return html;
            }

            // =================================================================
            // Active Content (All Levels)
            // =================================================================
            if (_ctx.Mode <= FileSanitizer.SanitationModes.Basic)
            {
                // Paired tags go first so their bodies are dropped too. Reversing this order with
                // the next line would leave the script body behind as text.
                html = Regex.Replace(html, @"<script[^>]*?>[\s\S]*?<\/script>", string.Empty, RegexOptions.IgnoreCase);
                html = Regex.Replace(html, @"<script[^>]*?(?:\/>|>)", string.Empty, RegexOptions.IgnoreCase);
                // This needs whitespace before the attribute name and accepts double-quoted,
                // single-quoted or bare values.
                html = Regex.Replace(html, @"\s+on\w+\s*=\s*(?:""[^""]*""|'[^']*'|[^\s>]+)", string.Empty, RegexOptions.IgnoreCase);
                // Only the scheme prefix is removed, and the quote is kept through $1, e.g. `
                // src="javascript:alert(1)"` becomes ` src="alert(1)"`. data:image/ values are
                // left alone.
                html = Regex.Replace(html, @"([\s]src\s*=\s*[""'])(javascript:|vbscript:|data:(?!image/))", "$1", RegexOptions.IgnoreCase);

                // Same paired-then-orphan order as for script.
                html = Regex.Replace(html, @"<iframe[^>]*?>[\s\S]*?<\/iframe>", string.Empty, RegexOptions.IgnoreCase);
                html = Regex.Replace(html, @"<iframe[^>]*?(?:\/>|>)", string.Empty, RegexOptions.IgnoreCase);
                html = Regex.Replace(html, @"<object[^>]*?>[\s\S]*?<\/object>", string.Empty, RegexOptions.IgnoreCase);
                html = Regex.Replace(html, @"<embed[^>]*?(?:\/>|>)", string.Empty, RegexOptions.IgnoreCase);
                html = Regex.Replace(html, @"<style[^>]*?>[\s\S]*?<\/style>", string.Empty, RegexOptions.IgnoreCase);
                html = Regex.Replace(html, @"<noscript[^>]*?>[\s\S]*?<\/noscript>", string.Empty, RegexOptions.IgnoreCase);
                html = Regex.Replace(html, @"<base[^>]*?(?:\/>|>)", string.Empty, RegexOptions.IgnoreCase);

                html = Regex.Replace(html, @"<svg[^>]*?>[\s\S]*?<\/svg>", string.Empty, RegexOptions.IgnoreCase);
                html = Regex.Replace(html, @"<math[^>]*?>[\s\S]*?<\/math>", string.Empty, RegexOptions.IgnoreCase);
            }

            // =================================================================
            // Moderate Content (Moderate and Severe only)
            // =================================================================
            if (_ctx.Mode <= FileSanitizer.SanitationModes.Moderate)
            {
                // The value becomes "#" while the original quote characters are kept, e.g. `
                // href='vbscript:x'` becomes ` href='#'`.
                html = Regex.Replace(html, @"([\s]href\s*=\s*[""'])(javascript:|vbscript:|data:text/html)[^""']*([""'])", "$1#$3", RegexOptions.IgnoreCase);
                // The whole attribute is rewritten with double quotes, and only absolute http(s)
                // actions are matched here. The DOM pass neutralizes every non-empty action.
                html = Regex.Replace(html, @"([\s]action\s*=\s*[""'])(https?://[^""']+)([""'])", " data-original-action=\"removed\" action=\"#\"", RegexOptions.IgnoreCase);
                html = Regex.Replace(html, @"<meta[^>]+http-equiv\s*=\s*[""']?refresh[""']?[^>]*(?:\/>|>)", string.Empty, RegexOptions.IgnoreCase);
            }

            // =================================================================
            // Privacy / External Content (Severe only)
            // =================================================================
            if (_ctx.Mode <= FileSanitizer.SanitationModes.Severe)
            {
                html = Regex.Replace(html, @"<(?:img|iframe)[^>]+src=[""']https?://[^""']+[""'][^>]*>", m =>
                    Regex.Replace(m.Value, @"src=[""']https?://[^""']+[""']", "src=\"\""), RegexOptions.IgnoreCase);
                // The href is swapped for the same marker attribute the DOM pass uses.
                html = Regex.Replace(html, @"<link[^>]+href=[""']https?://[^""']+[""'][^>]*>", m =>
                    Regex.Replace(m.Value, @"href=[""']https?://[^""']+[""']", "data-removed-href=\"external\""), RegexOptions.IgnoreCase);
            }

            return html;
        }
        catch (Exception ex)
        {
            // html holds the result of the last successful replacement, so a partially cleaned
            // string is returned rather than the input.
            _ctx.Report($"PreProcessRawHtml warning: {ex.Message}", MelbeTor.Structures.ProgressTypes.Error);
            return html;
        }
    }

// ---------------------------------------------------------------------
// PHASE 2 — Single DOM pass over the parsed document.
// ---------------------------------------------------------------------
    private void SanitizeHtmlDom(HTMLDocument? document)
    {
        if (document is null)
        {
            return;
        }

        int scriptCount = 0;
        int anchorsNeutralized = 0;
        int eventAttrsRemoved = 0;
        int embeddedRemoved = 0;
        int formsNeutralized = 0;
        int metaRefreshRemoved = 0;
        int externalResourceRemoved = 0;

        try
        {
            // --------------------------
            // Active Content (All Levels)
            // --------------------------
            if (_ctx.Mode <= FileSanitizer.SanitationModes.Basic)
            {
                // Every query is snapshotted with ToArray so that removals do not disturb the
                // enumeration.
                foreach (Node script in document.QuerySelectorAll("script").ToArray())
                {
                    script.ParentNode?.RemoveChild(script);
                    scriptCount++;
                }

                // Attribute names are snapshotted before removal for the same reason.
                foreach (Node node in document.QuerySelectorAll("*").ToArray())
                {
                    if (node is Aspose.Html.Dom.Element el)
                    {
                        // Every inline event handler goes: any attribute whose name starts with "on".
                        foreach (var eventAttr in el.Attributes.Select(a => a.Name).Where(n => n.StartsWith("on", StringComparison.OrdinalIgnoreCase)).ToArray())
                        {
                            el.RemoveAttribute(eventAttr);
                            eventAttrsRemoved++;
                        }
                        var srcValue = el.GetAttribute("src");
                        if (!string.IsNullOrEmpty(srcValue) && IsDangerousHref(srcValue))
                        {
                            // Dangerous src values are blanked rather than removed and are counted
                            // in the event-handler counter.
                            el.SetAttribute("src", string.Empty);
                            eventAttrsRemoved++;
                        }
                    }
                }

                // An element nested in one already removed still has its detached parent, so it is
                // removed and counted again.
                foreach (Aspose.Html.Dom.Node node in document.QuerySelectorAll("iframe, object, embed, style, noscript, base, svg, math").ToArray())
                {
                    node.ParentNode?.RemoveChild(node);
                    embeddedRemoved++;
                }
            }

            // --------------------------
            // Moderate Content
            // --------------------------
            if (_ctx.Mode <= FileSanitizer.SanitationModes.Moderate)
            {
                foreach (Aspose.Html.Dom.Node node in document.QuerySelectorAll("a[href]").ToArray())
                {
                    if (node is Aspose.Html.Dom.Element anchor)
                    {
                        string href = anchor.GetAttribute("href") ?? string.Empty;
                        if (!string.IsNullOrEmpty(href) && IsDangerousHref(href))
                        {
                            string trimmedHref = href.TrimStart();
                            // The original value is kept for reference only when it does not start
                            // with a scripting or data scheme, e.g. a file: or smb: link. The
                            // check uses the raw value with only leading whitespace trimmed, not
                            // the normalized one.
                            if (!trimmedHref.StartsWith("data:", StringComparison.OrdinalIgnoreCase) &&
                                !trimmedHref.StartsWith("javascript:", StringComparison.OrdinalIgnoreCase) &&
                                !trimmedHref.StartsWith("vbscript:", StringComparison.OrdinalIgnoreCase))
                            {
                                anchor.SetAttribute("data-original-href", href);
                            }
                            anchor.SetAttribute("href", "#");
                            anchorsNeutralized++;
                        }
                    }
                }

                // Any non-empty action is neutralized regardless of scheme.
                foreach (Aspose.Html.Dom.Node node in document.QuerySelectorAll("form[action]").ToArray())
                {
                    if (node is Aspose.Html.Dom.Element form)
                    {
                        var formAction = form.GetAttribute("action") ?? string.Empty;
                        if (!string.IsNullOrEmpty(formAction))
                        {
                            form.SetAttribute("data-original-action", "removed");
                            form.SetAttribute("action", "#");
                            formsNeutralized++;
                        }
                    }
                }

                foreach (Aspose.Html.Dom.Node node in document.QuerySelectorAll("meta[http-equiv]").ToArray())
                {
                    if (node is Aspose.Html.Dom.Element meta)
                    {
                        string httpEquiv = meta.GetAttribute("http-equiv") ?? string.Empty;
                        // Exact case-insensitive match, so a value with surrounding spaces is not
                        // removed.
                        if (httpEquiv.Equals("refresh", StringComparison.OrdinalIgnoreCase))
                        {
                            meta.ParentNode?.RemoveChild(meta);
                            metaRefreshRemoved++;
                        }
                    }
                }
            }

            // --------------------------
            // Privacy / External Content
            // --------------------------
            if (_ctx.Mode <= FileSanitizer.SanitationModes.Severe)
            {
                // This runs after the Moderate pass, so anchors already set to "#" are skipped,
                // and external links get no data-original-href.
                foreach (Aspose.Html.Dom.Node node in document.QuerySelectorAll("a[href]").ToArray())
                {
                    if (node is Aspose.Html.Dom.Element anchor)
                    {
                        string href = anchor.GetAttribute("href") ?? string.Empty;
                        if (href.StartsWith("http://", StringComparison.OrdinalIgnoreCase) || href.StartsWith("https://", StringComparison.OrdinalIgnoreCase))
                        {
                            anchor.SetAttribute("href", "#");
                            externalResourceRemoved++;
                        }
                    }
                }

                foreach (Aspose.Html.Dom.Node node in document.QuerySelectorAll("img[src], iframe[src]").ToArray())
                {
                    if (node is Aspose.Html.Dom.Element element)
                    {
                        string src = element.GetAttribute("src") ?? string.Empty;
                        if (src.StartsWith("http://", StringComparison.OrdinalIgnoreCase) || src.StartsWith("https://", StringComparison.OrdinalIgnoreCase))
                        {
                            element.SetAttribute("src", string.Empty);
                            externalResourceRemoved++;
                        }
                    }
                }

                foreach (Aspose.Html.Dom.Node node in document.QuerySelectorAll("link[href]").ToArray())
                {
                    if (node is Aspose.Html.Dom.Element link)
                    {
                        string href = link.GetAttribute("href") ?? string.Empty;
                        if (href.StartsWith("http://", StringComparison.OrdinalIgnoreCase) || href.StartsWith("https://", StringComparison.OrdinalIgnoreCase))
                        {
                            link.RemoveAttribute("href");
                            link.SetAttribute("data-removed-href", "external");
                            externalResourceRemoved++;
                        }
                    }
                }
            }

            // A summary is reported only when something was changed.
            if (scriptCount > 0 || anchorsNeutralized > 0 || eventAttrsRemoved > 0 ||
                embeddedRemoved > 0 || formsNeutralized > 0 || metaRefreshRemoved > 0 || externalResourceRemoved > 0)
            {
                _ctx.Report($"HTML DOM sanitized: scripts removed={scriptCount}, event handlers removed={eventAttrsRemoved}, embedded elements removed={embeddedRemoved}, dangerous anchors neutralized={anchorsNeutralized}, forms neutralized={formsNeutralized}, meta-refresh removed={metaRefreshRemoved}, external resources removed={externalResourceRemoved}", MelbeTor.Structures.ProgressTypes.Information);
            }
        }
        catch (Exception ex)
        {
            // The error is not rethrown, so callers serialize the document in whatever state the
            // pass reached.
            _ctx.Report($"Error during DOM sanitation: {ex.Message}", MelbeTor.Structures.ProgressTypes.Error);
        }
    }

    private const int MaxHrefNormalizationIterations = 3;

    /// <summary>
    /// Detects whether a URL value should be considered dangerous.
    /// It is obfuscation-resistant: the value is normalized (URL decoded from up to 3
    /// iterations, control chars and inner whitespace stripped) before scheme detection.
    /// </summary>
    /// <param name="href">The URL/Value to check</param>
    internal bool IsDangerousHref(string href)
    {
        try
        {
            // Scheme checks run on the normalized copy. Trailing content is never inspected.
            string normalized = NormalizeHrefForDangerCheck(href);

            // Detect javascript: and vbscript: even when keywords are separated by whitespace
            // (e.g. "j a v a s c r i p t:alert(1)"). Patterns allow whitespace only.
            if (Regex.IsMatch(normalized, @"^j\s*a\s*v\s*a\s*s\s*c\s*r\s*i\s*p\s*t\s*:", RegexOptions.IgnoreCase))
                return true;
            if (Regex.IsMatch(normalized, @"^v\s*b\s*s\s*c\s*r\s*i\s*p\s*t\s*:", RegexOptions.IgnoreCase))
                return true;

            // Plain prefixes (case-insensitive check on the normalized copy)
            if (normalized.StartsWith("javascript:", StringComparison.OrdinalIgnoreCase) || normalized.StartsWith("vbscript:", StringComparison.OrdinalIgnoreCase) ||
                normalized.StartsWith("file:", StringComparison.OrdinalIgnoreCase) || normalized.StartsWith("smb:", StringComparison.OrdinalIgnoreCase)) return true;

            // data: URLs - only allow a small, safe whitelist of inert image types.
            // SVG and HTML data URIs are dangerous payload vectors.
            if (normalized.StartsWith("data:", StringComparison.OrdinalIgnoreCase))
            {
                // disallow SVG data urls (script injection via image content) - case-insensitive
                if (Regex.IsMatch(normalized, @"^data:image/(svg\+xml|svg)(;|,)", RegexOptions.IgnoreCase)) return true;
                // A data: URL is allowed only for the listed raster types, e.g.
                // "data:image/png;base64,..." gives false and "data:text/plain,hi" gives true.
                // Schemes not checked above, including relative URLs, give false.
                if (!Regex.IsMatch(normalized, @"^data:image/(png|jpe?g|gif|webp|bmp|x-icon|ico|tiff)(;|,)", RegexOptions.IgnoreCase)) return true;
            }

            return false;
        }
        catch
        {
            // Fail-safe: treat unknown/normalization errors as dangerous
            return true;
        }
    }

    /// <summary>
    /// Normalizes a URL for dangerous-scheme detection.
    /// - URL-decodes (up to 3 iterations)
    /// - Strips control characters
    /// - Removes internal whitespace so that "j a v a s c r i p t : alert(1)" detects as javascript.
    /// </summary>
    private string NormalizeHrefForDangerCheck(string href)
    {
        // Up to three decode rounds undo nested encoding, e.g. "%25%36%41" becomes "%6A" and then
        // "j". UrlDecode also turns "+" into a space, which the whitespace removal below then
        // drops.
        string result = href.Trim();
        for (int i = 0; i < MaxHrefNormalizationIterations; i++)
        {
            try
            {
                string decoded = HttpUtility.UrlDecode(result);
                // Stops once decoding no longer changes the value or yields an empty string.
                if (string.IsNullOrEmpty(decoded) || decoded == result) break;
                result = decoded;
            }
            catch { break; }
        }

        // Strip control chars (0x00-0x1F, 0x7F)
        result = Regex.Replace(result, @"[\u0000-\u001F\u007F]+", string.Empty);
        // Collapse internal whitespace so "j a v a s c r i p t : alert(1)" matches patterns
        result = Regex.Replace(result, @"\s+", string.Empty);

        return result;
    }
}
