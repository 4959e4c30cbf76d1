// Stand-in for Android's Android.Views.LayoutInflater (Mono.Android): builds views from Resources/layout/<name>.axml beside the app.
using System;
using System.IO;
using System.Xml.Linq;
using Android.Content;
using Android.Widget;
using AndroidStandIn;

namespace Android.Views
{
    public class LayoutInflater : Java.Lang.Object
    {
        readonly Context context;

        internal LayoutInflater(Context context) { this.context = context; }

        public View Inflate(int resource, ViewGroup root) => Inflate(resource, root, root != null);

        public View Inflate(int resource, ViewGroup root, bool attachToRoot)
        {
            string name = Device.ResourceName("Layout", resource)
                ?? throw new InvalidOperationException("Resource ID #0x" + resource.ToString("x") + " is not a layout");
            // Reads the layout's XML file from disk at run time, where Android reads the compiled
            // layout from the app package.
            string path = Path.Combine(AppContext.BaseDirectory, "Resources", "layout", name + ".axml");
            View view = Build(XDocument.Load(path).Root);
            if (root == null || !attachToRoot) return view;
            root.AddView(view);
            return root;
        }

        View Build(XElement e)
        {
            string Attr(string n) => (string)e.Attribute(Device.AndroidNs + n);
            // Unknown tags become a plain ViewGroup here, where Android throws InflateException
            // for a tag naming no view class.
            View view = e.Name.LocalName switch
            {
                "TextView" => new TextView(context),
                "EditText" => new EditText(context),
                "Button" => new Button(context),
                "RadioButton" => new RadioButton(context),
                "ImageView" => new ImageView(context),
                "ImageButton" => new ImageButton(context),
                "Spinner" => new Spinner(context),
                "ListView" => new ListView(context),
                "RadioGroup" => new RadioGroup(context),
                "LinearLayout" => new LinearLayout(context),
                _ => new ViewGroup(context)
            };
            string id = Attr("id");
            if (id != null)
            {
                view.IdName = id.Substring(id.IndexOf('/') + 1);
                view.Id = Device.ResourceId("Id", view.IdName);
            }
            view.Visibility = Attr("visibility") switch { "invisible" => ViewStates.Invisible, "gone" => ViewStates.Gone, _ => ViewStates.Visible };
            view.Enabled = Attr("enabled") != "false";
            if (view is TextView text)
            {
                text.Init(Attr("text"));
                text.Hint = Attr("hint");
            }
            if (view is EditText edit) edit.InputType = Attr("inputType");
            if (view is ImageView image) image.Src = Attr("src");
            if (view is ViewGroup group)
                foreach (XElement child in e.Elements()) group.AddView(Build(child));
            return view;
        }
    }
}
