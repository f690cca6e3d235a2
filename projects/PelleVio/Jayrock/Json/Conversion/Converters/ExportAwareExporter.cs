/*
 * Writes a value as JSON by casting it to IJsonExportable and letting the value's own Export
 * method write itself to the writer, passing the export context along.
 */
namespace Jayrock.Json.Conversion.Converters {
 
    #region Imports
 
    using System;
    using System.Diagnostics;
    using Debug = System.Diagnostics.Debug;
 
    #endregion

    public sealed class ExportAwareExporter : ExporterBase {

        public ExportAwareExporter(Type type) : base(type) {}
        
        /// <summary>
        /// The cast throws InvalidCastException if value does not implement IJsonExportable; the
        /// null checks above are Debug.Assert calls and do nothing in release builds.
        /// </summary>
        protected override void ExportValue(ExportContext context, object value, JsonWriter writer) {
            Debug.Assert(context != null);
            Debug.Assert(value != null);
            Debug.Assert(writer != null);

            ((IJsonExportable)value).Export(context, writer);
        }
    }

}
