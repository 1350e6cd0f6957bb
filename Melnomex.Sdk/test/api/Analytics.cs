/*
 * Analytics message bodies, each an OWBody subclass that passes its TYPE string to the base
 * constructor. The six TYPE strings are analytics.getEventTypes, analytics.eventTypesRes,
 * analytics.getMetadata, analytics.metadata, analytics.req and analytics.resp. Bodies with no
 * properties override ParamString with an empty body, so they add nothing to the formatted text.
 */
using System.Collections.Generic;
using System.Text;

namespace Melnomex.Server.API
{
    public class AnalyticsGetEventTypes : OWBody
    {
        public AnalyticsGetEventTypes () : base(TYPE)
        {

        }

        public const string TYPE = "analytics.getEventTypes";

        public override void ParamString(StringBuilder s)
        {
        }
    }

    public class AnalyticsGetEventTypesResponse : OWBody
    {
        public AnalyticsGetEventTypesResponse () : base(TYPE)
        {
        }

        public const string TYPE = "analytics.eventTypesRes";

        /// <summary>
        /// Dictionary properties such as Types, Meta, Results and Params are appended through
        /// Dictionary's inherited ToString. That prints the type name, not the entries, so the text
        /// shows only whether a dictionary is set.
        /// </summary>
        public Dictionary<string, object> Types { get; set; }

        public override void ParamString(StringBuilder s)
        {
            s.Append(", Types=" + Types);
        }
    }

    public class AnalyticsGetMetadata : OWBody
    {
        public AnalyticsGetMetadata () : base(TYPE)
        {
        }

        public const string TYPE = "analytics.getMetadata";

        public override void ParamString(StringBuilder s)
        {
        }
    }

    public class AnalyticsGetMetadataResponse : OWBody
    {

        public AnalyticsGetMetadataResponse(): base(TYPE)
        {

        }

        public const string TYPE = "analytics.metadata";

        public Dictionary<string, object> Meta { get; set; }

        public override void ParamString(StringBuilder s)
        {
            s.Append(", Meta=" + Meta);
        }
    }

    public class AnalyticsRequest : OWBody
    {
        public AnalyticsRequest () : base(TYPE)
        {

        }

        public const string TYPE = "analytics.req";

        /// <summary>
        /// StartDate and EndDate are plain strings. Nothing here parses or checks their format, so
        /// any text the caller sets is printed unchanged.
        /// </summary>
        public string StartDate { get; set; }

        public string EndDate { get; set; }

        public string ReqPath { get; set; }

        public string ReqParams { get; set; }

        public override void ParamString(StringBuilder s)
        {
            s.Append(", StartDate=" + StartDate);
            s.Append(", EndDate=" + EndDate);
            s.Append(", ReqPath=" + ReqPath);
            s.Append(", ReqParams=" + ReqParams);
        }
    }

    public class AnalyticsResponse : OWBody
    {
        public AnalyticsResponse () : base(TYPE)
        {

        }

        public const string TYPE = "analytics.resp";

        public Dictionary<string, object> Results { get; set; }

        public Dictionary<string, object> Params { get; set; }

        public override void ParamString(StringBuilder s)
        {
            s.Append(", Results=" + Results);
            s.Append(", Params=" + Params);
        }
    }
}
