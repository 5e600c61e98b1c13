using System.Reflection;
using System.Web.UI;

[assembly: AssemblyTitle("Obout.Interface")]
[assembly: AssemblyVersion("1.0.0.0")]

// Client scripts, style sheets and design-time images, served through WebResource.axd.
[assembly: WebResource("Obout.Interface.OboutCore.resources.scripts.OboutCore.min.js", "text/javascript")]
[assembly: WebResource("Obout.Interface.OboutCore.resources.scripts.OboutControlFactory.min.js", "text/javascript")]

[assembly: WebResource("Obout.Interface.OboutButton.resources.scripts.OboutButton.min.js", "text/javascript")]
[assembly: WebResource("Obout.Interface.OboutButton.resources.styles.black_glass.style.css", "text/css")]
[assembly: WebResource("Obout.Interface.OboutButton.resources.styles.black_glass.images.button.png", "image/png")]

[assembly: WebResource("Obout.Interface.OboutCheckBox.resources.scripts.OboutCheckBox.min.js", "text/javascript")]
[assembly: WebResource("Obout.Interface.OboutCheckBox.resources.styles.black_glass.style.css", "text/css")]
[assembly: WebResource("Obout.Interface.OboutCheckBox.resources.styles.black_glass.images.CheckBox.png", "image/png")]

[assembly: WebResource("Obout.Interface.OboutRadioButton.resources.scripts.OboutRadioButton.min.js", "text/javascript")]
[assembly: WebResource("Obout.Interface.OboutRadioButton.resources.styles.black_glass.style.css", "text/css")]
[assembly: WebResource("Obout.Interface.OboutRadioButton.resources.styles.black_glass.images.Radio.png", "image/png")]

[assembly: WebResource("Obout.Interface.OboutImageButton.resources.scripts.OboutImageButton.min.js", "text/javascript")]

[assembly: WebResource("Obout.Interface.OboutTextBox.resources.scripts.OboutTextBox.min.js", "text/javascript")]
[assembly: WebResource("Obout.Interface.OboutTextBox.resources.styles.black_glass.style.css", "text/css")]

[assembly: WebResource("Obout.Interface.OboutDropDownList.resources.scripts.OboutDropDownList.min.js", "text/javascript")]
[assembly: WebResource("Obout.Interface.OboutDropDownList.resources.styles.black_glass.style.css", "text/css")]
