using Rhino;
using Rhino.Commands;
using Rhino.DocObjects;
using Rhino.Geometry;
using System.Linq;

namespace VELBEREX
{
    // 자동 문자·치수스타일 정리: FENSABEX_BLOCK_WAREHOUSE runs it after each insert.
    public class FENSABEX_PURGE : Command
    {
        public override string EnglishName => "FENSABEX_PURGE";

        protected override Result RunCommand(RhinoDoc doc, RunMode mode)
        {
            // Styles that an object or a block part uses stay, and so does the current one
            var used = doc.Objects.GetObjectList(new ObjectEnumeratorSettings { HiddenObjects = true })
                .Concat(doc.InstanceDefinitions.Where(d => !d.IsDeleted).SelectMany(d => d.GetObjects()))
                .Select(o => o.Geometry).OfType<AnnotationBase>().Select(a => a.DimensionStyleId).ToList();
            int deleted = 0;
            for (int i = 0; i < doc.DimStyles.Count; i++)
            {
                if (!doc.DimStyles[i].IsDeleted && i != doc.DimStyles.CurrentIndex && !used.Contains(doc.DimStyles[i].Id) && doc.DimStyles.Delete(i, true))
                    deleted++;
            }
            FENSABEX_BLOCK_WAREHOUSE_Msg.Info("Unused text and dim styles deleted: " + deleted);
            return Result.Success;
        }
    }
}
