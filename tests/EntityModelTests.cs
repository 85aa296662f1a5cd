/*
 * Checks the entity model against the database script it generates, with no server reached. The
 * context's metadata comes from resources named after the test assembly, which the constructor
 * makes findable before any context exists. The single test compares every entity set with its
 * table, key and trace query, then every relationship with its foreign key, and ends by deleting
 * an attached project to see the delete cascade down to a task.
 */
using System;
using System.Data;
using System.Data.Objects;
using System.Data.Objects.DataClasses;
using System.Linq;
using System.Reflection;
using System.Text.RegularExpressions;
using ResourceTimePlanner.Model;
using Xunit;

namespace ResourceTimePlanner.Tests
{
    public class EntityModelTests
    {
        // The metadata names of App.config's connection string; no server is reached.
        private const string CON_STRING = "metadata=res://ResourceTimePlanner.Tests/Model.ProjectData.csdl|res://ResourceTimePlanner.Tests/Model.ProjectData.ssdl|res://ResourceTimePlanner.Tests/Model.ProjectData.msl;"
            + "provider=System.Data.SqlClient;provider connection string=\"Data Source=localhost;Initial Catalog=RTP;Integrated Security=True\"";

        /// <summary>
        /// xUnit builds a new instance for every test, and Register is safe to call each time: it
        /// only forces the static constructor, so the resolve handler is added once and is in place
        /// before the context loads its metadata.
        /// </summary>
        public EntityModelTests()
        {
            CMonoEfResources.Register();
        }

        /// <summary>
        /// Single throws when a type has no key property or a composite key, so such a type fails
        /// the test here rather than yielding a wrong table pattern.
        /// </summary>
        private static string KeyOf(Type typeEntity)
        {
            return typeEntity.GetProperties().Single(p => p.GetCustomAttributes<EdmScalarPropertyAttribute>().Any(a => a.EntityKeyProperty)).Name;
        }

        [Fact]
        public void ModelLoadsAndCreatesEveryTableWithItsKeyAndForeignKeys()
        {
            using (NorlaRixResourceTimePlannerEntities db = new NorlaRixResourceTimePlannerEntities(CON_STRING))
            {
                // The script is built from the store metadata alone, which is why the placeholder
                // connection string is enough.
                string strScript = db.CreateDatabaseScript();
                Assembly asmModel = typeof(NorlaRixResourceTimePlannerEntities).Assembly;

                PropertyInfo[] arrSets = typeof(NorlaRixResourceTimePlannerEntities).GetProperties()
                    .Where(p => p.PropertyType.IsGenericType && p.PropertyType.GetGenericTypeDefinition() == typeof(ObjectSet<>)).ToArray();
                // Comparing the counts catches an entity class in the model assembly that has no
                // ObjectSet on the context.
                Assert.Equal(asmModel.GetTypes().Count(t => t.IsDefined(typeof(EdmEntityTypeAttribute), false)), arrSets.Length);
                foreach (PropertyInfo propSet in arrSets)
                {
                    Type typeEntity = propSet.PropertyType.GetGenericArguments()[0];
                    // The [^;]* part keeps the match inside one create table statement, so the
                    // primary key must be declared in that entity's own table.
                    Assert.Matches(@"create table \[dbo\]\.\[" + typeEntity.Name + @"\] \([^;]*primary key \(\[" + KeyOf(typeEntity) + @"\]\)\s*\);", strScript);
                    // the class, its conceptual type and its table agree
                    Assert.Matches(@"FROM\s+\[dbo\]\.\[" + typeEntity.Name + @"\]", ((ObjectQuery)propSet.GetValue(db)).ToTraceString());
                }

                // The pattern below expects the table of Role2Type to hold the foreign key column
                // that references the key of Role1Type.
                EdmRelationshipAttribute[] arrRelations = asmModel.GetCustomAttributes<EdmRelationshipAttribute>().ToArray();
                // The count is fixed, so adding or removing an association in the model means
                // changing this number.
                Assert.Equal(45, arrRelations.Length);
                foreach (EdmRelationshipAttribute rel in arrRelations)
                {
                    Assert.Matches(@"alter table \[dbo\]\.\[" + rel.Role2Type.Name + @"\] add constraint \[" + rel.RelationshipName
                        + @"\] foreign key \(\[\w+\]\) references \[dbo\]\.\[" + rel.Role1Type.Name + @"\]\(\[" + KeyOf(rel.Role1Type) + @"\]\)( on delete cascade)?;", strScript);
                }

                // Deleting a project takes its sections and their tasks along: the database cascades
                // the rows not loaded, the context marks the loaded ones deleted.
                Assert.Contains("add constraint [FK_tbl_Sections_tbl_Project] foreign key ([S_FK_P_ID]) references [dbo].[tbl_Project]([P_ID]) on delete cascade;", strScript);
                Assert.Contains("add constraint [FK_tbl_Task_tbl_Sections] foreign key ([T_FK_S_ID]) references [dbo].[tbl_Sections]([S_ID]) on delete cascade;", strScript);
                // The foreign key values match the keys (section 2 points to project 1, task 3 to
                // section 2), so attaching links the three entities.
                tbl_Project dbProject = new tbl_Project { P_ID = 1 };
                tbl_Sections dbSection = new tbl_Sections { S_ID = 2, S_FK_P_ID = 1 };
                tbl_Task dbTask = new tbl_Task { T_ID = 3, T_FK_S_ID = 2 };
                db.tbl_Project.Attach(dbProject);
                db.tbl_Sections.Attach(dbSection);
                db.tbl_Task.Attach(dbTask);
                db.DeleteObject(dbProject);
                // The task is two levels below the project, so this shows the cascade runs through
                // the section as well.
                Assert.Equal(EntityState.Deleted, dbTask.EntityState);
            }
        }
    }
}
