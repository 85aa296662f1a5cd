/*
 * Declares a project exporter that adds no members to the shared Excel export base class.
 */
using Itenso.TimePeriod;
using ResourceTimePlanner.Model;
using ResourceTimePlanner.Properties;
using System.Windows;
using System.Windows.Controls;
namespace ResourceTimePlanner.Export
{
    public class CXlsProjectExporter : CXlsExporterBase
    {
    }
}
