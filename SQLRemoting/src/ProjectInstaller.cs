/*
 * Installs the service with Windows. The install tool finds this class through RunInstaller(true),
 * and its two child installers run the service under LocalSystem with automatic start.
 */
using System.Collections.Generic;
using System.ComponentModel;
using System.Configuration.Install;
using System.ServiceProcess;

namespace SQLRemoting
{
  #region ProjectInstaller
  [RunInstaller(true)]
  public class ProjectInstaller : System.Configuration.Install.Installer
  {
    #region Projektant składników

    private IContainer components;
    private System.ServiceProcess.ServiceProcessInstaller Instalator;
    private System.ServiceProcess.ServiceInstaller InstalatorSerwisu;
    private System.Windows.Forms.Timer timerGlowny;

    public ProjectInstaller()
    {
      InitializeComponent();
    }

    protected override void Dispose(bool disposing)
    {
      if (disposing && (components != null))
      {
        components.Dispose();
      }
      base.Dispose(disposing);
    }

    /// <summary>
    /// The ServiceName set here must equal the one RemotingSQL assigns in its own
    /// InitializeComponent, or the installed entry will not match the running class.
    /// </summary>
    private void InitializeComponent()
    {
      this.components = new System.ComponentModel.Container();
      this.Instalator = new System.ServiceProcess.ServiceProcessInstaller();
      this.InstalatorSerwisu = new System.ServiceProcess.ServiceInstaller();
      this.timerGlowny = new System.Windows.Forms.Timer(this.components);
      // 
      // Instalator
      // 
      this.Instalator.Account = System.ServiceProcess.ServiceAccount.LocalSystem;
      this.Instalator.Password = null;
      this.Instalator.Username = null;
      // 
      // InstalatorSerwisu
      // 
      this.InstalatorSerwisu.Description = "Remoting SQL service";
      this.InstalatorSerwisu.DisplayName = "Remoting SQL service";
      this.InstalatorSerwisu.ServiceName = "RemotingSQL";
      this.InstalatorSerwisu.StartType = System.ServiceProcess.ServiceStartMode.Automatic;
      // 
      // timerGlowny
      // 
      this.timerGlowny.Enabled = true;
      this.timerGlowny.Interval = 1000;
      // 
      // ProjectInstaller
      // 
      this.Installers.AddRange(new System.Configuration.Install.Installer[] {
            this.Instalator,
            this.InstalatorSerwisu});
    }

    #endregion
  }

  #endregion
}
