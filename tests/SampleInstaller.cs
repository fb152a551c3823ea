/*
 * Records a value in the install state during Install and, at Commit, writes that value to the
 * file the INSTALLED environment variable names.
 */
using System;
using System.Collections;
using System.ComponentModel;
using System.Configuration.Install;
using System.IO;

[RunInstaller(true)]
public class SampleInstaller : Installer
{
    public override void Install(IDictionary stateSaver)
    {
        stateSaver["saved"] = "at install";
    }

    public override void Commit(IDictionary savedState)
    {
        File.WriteAllText(Environment.GetEnvironmentVariable("INSTALLED"), (string)savedState["saved"]);
    }
}
