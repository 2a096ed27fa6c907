/*
 * Reports whether the foreground window's largest vertically scrollable UI Automation element can
 * scroll up or down, and how many of its descendants are offscreen. ProbeFrontmostWindow runs
 * Probe on a background MTA thread and waits at most TimeLimit for it. Probe publishes each
 * finished stage into a shared Progress object under its lock, so the caller can build a partial
 * summary if the worker is still running or has thrown. ReadScrollState ranks scroll containers by
 * their bounding area, and TrueVariant supplies the boolean match value for both property
 * conditions.
 */
using System;
using System.Threading;
using Solnonex.Core.Platform;
using Windows.Win32;
using Windows.Win32.Foundation;
using Windows.Win32.System.Com;
using Windows.Win32.System.Variant;
using Windows.Win32.UI.Accessibility;

namespace Solnonex.Platform.Windows.Accessibility;

public sealed class UiaScrollProbe(IAppEnvironment apps) : IScrollProbe
{
    /// <summary>
    /// Upper bound on the wait. If it is exceeded, whatever Probe has published so far is used and
    /// the summary is marked truncated.
    /// </summary>
    private static readonly TimeSpan TimeLimit = TimeSpan.FromSeconds(1.2);
    /// <summary>
    /// Only the first matches up to this cap are inspected; the rest are released with the array
    /// without being read.
    /// </summary>
    private const int MaxScrollContainers = 64;
    /// <summary>
    /// Scroll positions this close to 0 or 100 count as being at the edge, so a vertical percent of
    /// 0.3 reports no room to scroll up.
    /// </summary>
    private const double EdgeTolerancePercent = 0.5;

    public unsafe ScrollSummary? ProbeFrontmostWindow()
    {
        var front = PInvoke.GetForegroundWindow();
        if (front.IsNull) return null;

        // Shared between threads: every access is under lock(progress), because the worker may
        // still be writing after Wait times out.
        Progress progress = new();
        ManualResetEventSlim finished = new(initialState: false);
        Thread worker = new(() =>
        {
            // CoUninitialize runs in finally only when this call succeeded, which keeps
            // initialization and uninitialization paired.
            bool comInit = PInvoke.CoInitializeEx(default, COINIT.COINIT_MULTITHREADED).Succeeded;
            try
            {
                Probe(front, progress);
            }
            catch (Exception)
            {
                // The frontmost window may close mid-probe. Keep the last complete sample.
            }
            finally
            {
                if (comInit) PInvoke.CoUninitialize();
                finished.Set();
            }
        })
        {
            IsBackground = true,
            Name = "Solnonex scroll probe",
        };
        worker.SetApartmentState(ApartmentState.MTA);
        worker.Start();
        // False when the limit elapsed before the worker signaled; the worker then keeps running
        // as a background thread.
        bool completed = finished.Wait(TimeLimit);

        lock (progress)
        {
            // No summary when no container was read, or when the chosen one can scroll neither
            // way, for example because its content fits.
            if (!progress.ReadScrollState || (!progress.CanScrollUp && !progress.CanScrollDown)) return null;
            string appName = apps.FrontmostApplication()?.AppName ?? "unknown";
            // IsTruncated is set on timeout or when the offscreen stage never finished, in which
            // case OffscreenCount falls back to 0.
            return new ScrollSummary(
                AppName: appName,
                BundleID: null, WindowRole: null, WindowTitle: null, WindowPositionAvailable: false,
                X: null, Y: null, Width: null, Height: null, IsScrollable: true, IsSubrole: false, ScrolledContainers: [],
                CanScrollUp: progress.CanScrollUp,
                CanScrollDown: progress.CanScrollDown,
                OffscreenCount: progress.OffscreenCount ?? 0,
                IsTruncated: !completed || progress.OffscreenCount is null);
        }
    }

    /// <summary>
    /// Filled in two stages: ReadScrollState with both directions first, then OffscreenCount. A
    /// null OffscreenCount means the second stage did not finish.
    /// </summary>
    private sealed class Progress
    {
        public bool ReadScrollState;
        public bool CanScrollUp;
        public bool CanScrollDown;
        public int? OffscreenCount;
    }

    private static unsafe void Probe(HWND window, Progress progress)
    {
        IUIAutomation* automation;
        // On failure nothing has been allocated yet, so returning before the try correctly skips
        // every release.
        if (CUIAutomation.CreateInstance(out automation).Failed || automation == null) return;
        IUIAutomationElement* root = null;
        IUIAutomationCondition* scrollPatternTrue = null;
        IUIAutomationCondition* offscreenTrue = null;
        IUIAutomationElementArray* scrollMatches = null;
        IUIAutomationElementArray* offscreenMatches = null;
        IUIAutomationElement* selected = null;
        try
        {
            root = automation->ElementFromHandle(window);
            scrollPatternTrue = automation->CreatePropertyCondition(
                UIA_PROPERTY_ID.UIA_IsScrollPatternAvailablePropertyId,
                TrueVariant());
            // The scope includes the root itself, so the window element can be the chosen
            // container.
            scrollMatches = root->FindAll(TreeScope.TreeScope_Element | TreeScope.TreeScope_Descendants, scrollPatternTrue);
            int count = Math.Min(scrollMatches->Length, MaxScrollContainers);
            long bestArea = 0;
            bool bestCanUp = false;
            bool bestCanDown = false;
            for (int index = 0; index < count; index++)
            {
                IUIAutomationElement* candidate = scrollMatches->GetElement(index);
                // Ownership hand-off: a better candidate replaces selected and the old best is
                // released; any other candidate is released immediately, so one best reference
                // survives the loop.
                bool retained = false;
                try
                {
                    // Strict greater-than keeps the earlier element on ties: areas 500, 800, 800
                    // select the second.
                    if (ReadScrollState(candidate, out bool canUp, out bool canDown, out long area) && area > bestArea)
                    {
                        bestArea = area;
                        bestCanUp = canUp;
                        bestCanDown = canDown;
                        retained = true;
                    }
                }
                finally
                {
                    if (retained)
                    {
                        if (selected != null) selected->Release();
                        selected = candidate;
                    }
                    else candidate->Release();
                }
            }
            if (selected == null) return;
            // Scroll state is published before the offscreen search, so a timeout or exception
            // there still leaves a usable result.
            lock (progress)
            {
                progress.ReadScrollState = true;
                progress.CanScrollUp = bestCanUp;
                progress.CanScrollDown = bestCanDown;
            }

            offscreenTrue = automation->CreatePropertyCondition(
                UIA_PROPERTY_ID.UIA_IsOffscreenPropertyId,
                TrueVariant());
            // Descendants only, so the container itself is never counted as offscreen.
            offscreenMatches = selected->FindAll(TreeScope.TreeScope_Descendants, offscreenTrue);
            int offscreen = offscreenMatches->Length;
            lock (progress) progress.OffscreenCount = offscreen;
        }
        finally
        {
            // Null pointers mark steps that were never reached, so each acquired reference is
            // released once whether Probe completed or threw partway.
            if (offscreenMatches != null) offscreenMatches->Release();
            if (selected != null) selected->Release();
            if (scrollMatches != null) scrollMatches->Release();
            if (offscreenTrue != null) offscreenTrue->Release();
            if (scrollPatternTrue != null) scrollPatternTrue->Release();
            if (root != null) root->Release();
            automation->Release();
        }
    }

    private static unsafe bool ReadScrollState(
        IUIAutomationElement* element,
        out bool canScrollUp,
        out bool canScrollDown,
        out long area)
    {
        canScrollUp = false;
        canScrollDown = false;
        area = 0;
        IUnknown* untyped = element->GetCurrentPattern(UIA_PATTERN_ID.UIA_ScrollPatternId);
        if (untyped == null) return false;
        try
        {
            IUIAutomationScrollPattern* pattern;
            var iid = IUIAutomationScrollPattern.IID_Guid;
            if (untyped->QueryInterface(&iid, (void**)&pattern).Failed || pattern == null) return false;
            try
            {
                // Containers that only scroll horizontally return false and are never selected.
                if (!pattern->CurrentVerticallyScrollable) return false;
                double verticalPercent = pattern->CurrentVerticalScrollPercent;
                canScrollUp = verticalPercent > EdgeTolerancePercent;
                canScrollDown = verticalPercent < 100.0 - EdgeTolerancePercent;
            }
            finally
            {
                pattern->Release();
            }
        }
        finally
        {
            untyped->Release();
        }

        RECT bounds = element->CurrentBoundingRectangle;
        // Negative sizes are clamped to zero and the product is taken as long to avoid int
        // overflow: 1920 by 1080 gives 2,073,600, while an inverted rectangle gives 0 and is
        // rejected.
        area = (long)Math.Max(0, bounds.right - bounds.left)
             * Math.Max(0, bounds.bottom - bounds.top);
        return area > 0;
    }

    /// <summary>
    /// Builds VT_BOOL set to VARIANT_TRUE, used as the value to match for both the scroll-pattern
    /// and offscreen conditions.
    /// </summary>
    private static VARIANT TrueVariant()
    {
        VARIANT value = default;
        value.Anonymous.Anonymous.vt = VARENUM.VT_BOOL;
        value.Anonymous.Anonymous.Anonymous.boolVal = VARIANT_BOOL.VARIANT_TRUE;
        return value;
    }
}
