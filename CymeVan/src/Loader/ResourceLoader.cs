/*
 * Applies designer resources embedded in the assembly to an already built component, called at the
 * end of InitializeComponent. It reads the .resources stream for the object's type and collects
 * the object's reference-typed fields. For each, it finds a resource name (its Name property, a
 * matching property, or the field name) and lets ComponentResourceManager apply keys of the form
 * name.Property. List properties are then filled by index, the object itself is handled under
 * "$this", and suspended layouts are resumed. Any exception ends the method silently; values
 * applied before it stay.
 */
using System;
using System.IO;
using System.Drawing;
using System.Resources;
using System.Reflection;
using System.Collections;
using System.ComponentModel;
using System.Windows.Forms;
using System.Threading;
using System.Globalization;

namespace Loader
{
    public class ResourceLoader
    {
        public static void load_resources(object e)
        {
            try
            {
                // Suspended here and resumed in the finally block, so the root lays out once after
                // all resources are set.
                if (e is Control)
                    ((Control)e).SuspendLayout();
                try
                {

                    //retrieve the resoure manager and load this forms embedded resource file.
                    Type type = e.GetType();
                    MethodInfo method = null;
                    // CurrentCulture picks the stream here, while ApplyResources below chooses its
                    // culture by itself; the stream's keys are only used to test which keys exist.
                    CultureInfo culture = Thread.CurrentThread.CurrentCulture;
                    // First tries the resource for the exact current culture, for example
                    // "CymeVan.frmLogControl.zh-CN.resources". Otherwise it uses the neutral one;
                    // parent cultures are not tried.
                    string assemblyname = type.FullName + "." + culture.Name + ".resources";
                    Stream stream = type.Assembly.GetManifestResourceStream(assemblyname);

                    if (stream == null)
                        stream = type.Assembly.GetManifestResourceStream(type.FullName + ".resources");
                    // Without a culture-specific or neutral resource the component keeps its
                    // designer values.
                    if (stream == null) return;
                    ResourceSet set = new ResourceSet(stream);
                    IDictionaryEnumerator en = set.GetEnumerator();
                    // The keys are copied so later steps can ask cheaply whether a key such as
                    // cmbDev.Items exists.
                    Hashtable resources = new Hashtable();
                    while (en.MoveNext())
                    {
                        resources.Add(en.Key, en.Value);
                    }
                    if (resources.Count == 0) return;
                    FieldInfo[] fields;
                    // For a component, fields come from the type and each base type up to but not
                    // including Component, most-derived first, so controls declared in a base form
                    // are handled too. The first pass counts them so the second fills an array of
                    // exact size. Other objects only contribute fields declared on their own type.
                    if (e is System.ComponentModel.Component)
                    {
                        int nTot = 0;
                        Type typeX = type;
                        while (typeX != null)
                        {
                            FieldInfo[] fieldsX = typeX.GetFields(BindingFlags.DeclaredOnly | BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
                            nTot += fieldsX.Length;
                            typeX = typeX.BaseType;
                            if (typeX == typeof(System.ComponentModel.Component)) break;
                        }
                        fields = new FieldInfo[nTot];
                        typeX = type;
                        nTot = 0;
                        while (typeX != null)
                        {
                            FieldInfo[] fieldsX = typeX.GetFields(BindingFlags.DeclaredOnly | BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
                            for (int i = 0; i < fieldsX.Length; i++) { fields[nTot] = fieldsX[i]; nTot++; }
                            typeX = typeX.BaseType;
                            if (typeX == typeof(System.ComponentModel.Component)) break;
                        }
                    }
                    else
                        fields = type.GetFields(BindingFlags.DeclaredOnly | BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
                    //Suspend layout for all child controls.
                    for (int i = 0; i < fields.Length; i++)
                    {
                        FieldInfo fi = fields[i];
                        if (fi.FieldType.IsClass)
                        {
                            object value = fi.GetValue(e);
                            if (value != null && value is Control)
                            {
                                Control ctl = (Control)value;
                                // Only controls with children are suspended; the reverse loop
                                // below resumes exactly these.
                                if (ctl.Controls.Count > 0)
                                    ctl.SuspendLayout();
                            }
                        }
                    }

                    // Looks up resources by the component's type, giving keys such as
                    // cmbDev.Location for this form.
                    ComponentResourceManager ctzRes = new ComponentResourceManager(type);
                    for (int i = 0; i < fields.Length; i++)
                    {
                        FieldInfo fieldInfo = fields[i];
                        // Fields marked NonSerialized are skipped, and value types hold no
                        // component to localize.
                        if (fieldInfo.IsNotSerialized) continue;
                        if (!fieldInfo.FieldType.IsClass) continue;
                        object value = fieldInfo.GetValue(e);
                        if (value == null) continue;
                        PropertyInfo propertyName = value.GetType().GetProperty("Name", typeof(string));
                        string name = null;
                        if (propertyName != null)
                        {
                            try { name = (string)propertyName.GetValue(value, null); }
                            catch { }
                        }
                        // With no usable Name, a property declared on the type whose getter
                        // returns this very instance, compared by reference, supplies the name.
                        if (name == null || name == "")
                        {
                            PropertyInfo[] properties = type.GetProperties(BindingFlags.DeclaredOnly | BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
                            for (int j = 0; j < properties.Length; j++)
                            {
                                method = properties[j].GetGetMethod(true);
                                if (method != null && method.ReturnType == value.GetType() && method.GetParameters().Length == 0)
                                {
                                    object oo = method.Invoke(e, null);
                                    if (oo == value)
                                    {
                                        name = properties[j].Name;
                                        break;
                                    }
                                }
                            }
                        }
                        // Last resort is the field name, e.g. field cmbDev, whose Name is also set
                        // to "cmbDev" in InitializeComponent.
                        if (name == null || name == "")
                            name = fieldInfo.Name;
                        if (name == null || name == "") continue;
                        ctzRes.ApplyResources(value, name);
                        PropertyDescriptorCollection properties2 = TypeDescriptor.GetProperties(value);
                        // Content-serialized properties that are lists, such as Items, use key
                        // name.Prop for index 0 and name.Prop1, name.Prop2 for later entries, e.g.
                        // cmbDev.Items, cmbDev.Items1. Only existing entries are replaced; nothing
                        // is added, and a list rejecting the assignment stays as is.
                        for (int k = 0; k < properties2.Count; k++)
                        {
                            PropertyDescriptor prop = properties2[k];
                            if (prop.SerializationVisibility == DesignerSerializationVisibility.Content)
                            {
                                object oCol = prop.GetValue(value);
                                if (oCol is IList)
                                {
                                    for (int iCol = 0; iCol < ((IList)oCol).Count; iCol++)
                                    {
                                        string key = name + '.' + prop.Name;
                                        if (iCol > 0) key += iCol.ToString();
                                        if (resources.ContainsKey(key))
                                        {
                                            object ooo = ctzRes.GetObject(key);
                                            try { ((IList)oCol)[iCol] = ooo; }
                                            catch { }
                                        }
                                    }
                                }
                            }
                        }
                    }
                    // $this is the key prefix for the root object; a failure here is ignored so
                    // the remaining steps still run.
                    try { ctzRes.ApplyResources(e, "$this"); }
                    catch { }
                    if (resources.ContainsKey("$this.AutoScaleDimensions"))
                    {
                        object oScale = ctzRes.GetObject("$this.AutoScaleDimensions");
                        // A Size value is widened to SizeF, e.g. 6 by 13 becomes 6F, 13F; the cast
                        // requires e to be a ContainerControl.
                        if (oScale is Size)
                        {
                            Size s = (Size)oScale;
                            ((ContainerControl)e).AutoScaleDimensions
                                = new SizeF(((Size)s).Width, (float)(((Size)s).Height));
                        }
                    }

                    // reapply layout for child controls
                    for (int i = fields.Length - 1; i >= 0; i--)
                    {
                        FieldInfo fieldInfo = fields[i];
                        if (fieldInfo.FieldType.IsClass)
                        {
                            object value = fieldInfo.GetValue(e);
                            if (value != null && value is Control)
                            {
                                Control ctl = (Control)value;
                                if (ctl.Controls.Count > 0)
                                {
                                    ctl.ResumeLayout(false);
                                    ctl.PerformLayout();
                                }
                            }
                        }
                    }
                }
                finally
                {
                    // Runs even if a step above throws, so the root does not stay suspended.
                    if (e is Control)
                        ((Control)e).ResumeLayout(false);
                }
            }
            catch { }
        }
    }
}
