/*
 * Hosts five info panels stacked inside one group box and shows the panel that matches the type
 * passed in for a selected simulation node. InizializePages builds a type-to-panel map once the
 * designer has created the panels. ShowPageIfPresent then hides the previous panel and reveals the
 * mapped one, while SetModes and ToggleAmpFactorEnable pass data on to the mesh panels.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;

namespace devDept.CustomControls.Controls.Simulation.Infos;

public class SimulationInfoDisplay : BaseInfo {
    private Dictionary<Type, UserControl>? _infoDisplayPanels;
    private UserControl _currentVisiblePage = null!;
    private GroupBox grpInfo = null!;
    private StaticMeshNodeInfo staticMeshNodeInfo1 = null!;
    private ModalMeshNodeInfo modalMeshNodeInfo1 = null!;
    private LoadNodeInfo loadNodeInfo1 = null!;
    private ConstraintNodeInfo constraintNodeInfo1 = null!;
    private EntityNodeInfo entityNodeInfo1 = null!;

    public SimulationInfoDisplay()
        : base()
    {
        InizializePages();
    }

    /// <summary>
    /// The panel fields must already be set by InitializeComponent, or the map would hold null
    /// entries. EntityNode and VertexSizeNode share one panel.
    /// </summary>
    private void InizializePages() {
        _infoDisplayPanels = new Dictionary<Type, UserControl>();
        _infoDisplayPanels[typeof(EntityNode)] = entityNodeInfo1;
        _infoDisplayPanels[typeof(VertexSizeNode)] = entityNodeInfo1;
        _infoDisplayPanels[typeof(ConstraintNode)] = constraintNodeInfo1;
        _infoDisplayPanels[typeof(LoadNode)] = loadNodeInfo1;
        _infoDisplayPanels[typeof(StaticMeshNode)] = staticMeshNodeInfo1;
        _infoDisplayPanels[typeof(ModalMeshNode)] = modalMeshNodeInfo1;

        // Any entry would do here; it only gives the first ShowPageIfPresent call a non-null page
        // to hide.
        _currentVisiblePage = _infoDisplayPanels.Values.First();
    }

    /// <summary>
    /// Matches the exact type only, so a subclass of a mapped type takes the null branch; on a miss
    /// all panels stay hidden and the title goes back to "Info". For VertexSizeNode,
    /// entityNodeInfo1 is shown under the title "Info [" plus the node text plus "]".
    /// </summary>
    public UserControl? ShowPageIfPresent(Type type, SimulationNode bcn) {
        _currentVisiblePage.Visible = false;
        if(_infoDisplayPanels!.ContainsKey(type)) {
            grpInfo.Text = "Info [" + bcn.Text + "]";
            _currentVisiblePage = _infoDisplayPanels[type];
            _currentVisiblePage.Visible = true;
            return _currentVisiblePage;
        } else {
            grpInfo.Text = "Info";
            return null;
        }
    }

    /// <summary>
    /// Only the modal panel receives the frequencies.
    /// </summary>
    public void SetModes(double[] femMeshEigenFrequencies) {
        modalMeshNodeInfo1.PopulateFrequencies(femMeshEigenFrequencies);
    }

    /// <summary>
    /// The same flag goes to both the static and the modal mesh panels.
    /// </summary>
    public void ToggleAmpFactorEnable(bool ampFactorEnable) {
        staticMeshNodeInfo1.ToggleAmpFactorEnable(ampFactorEnable);
        modalMeshNodeInfo1.ToggleAmpFactorEnable(ampFactorEnable);
    }

    protected override void Dispose(bool disposing) {
        // The designer container is disposed only on an explicit dispose and only when it exists.
        if (disposing && components != null) {
            components.Dispose();
        }
        base.Dispose(disposing);
    }

    #region Codice generato da Progettazione componenti

    /// <summary> 
    /// Variabile di progettazione necessaria.
    /// </summary>
    private System.ComponentModel.IContainer? components = null;

    /// <summary> 
    /// Metodo necessario per il supporto di Progettazione - non modificare 
    /// il contenuto di questo metodo con l'editor di codice.
    /// </summary>
    protected override void InitializeComponent() {
        this.grpInfo = new System.Windows.Forms.GroupBox();
        this.staticMeshNodeInfo1 = new StaticMeshNodeInfo();
        this.modalMeshNodeInfo1 = new ModalMeshNodeInfo();
        this.loadNodeInfo1 = new LoadNodeInfo();
        this.constraintNodeInfo1 = new ConstraintNodeInfo();
        this.entityNodeInfo1 = new EntityNodeInfo();
        this.grpInfo.SuspendLayout();
        this.SuspendLayout();
        // 
        // grpInfo
        // 
        this.grpInfo.Controls.Add(this.staticMeshNodeInfo1);
        this.grpInfo.Controls.Add(this.modalMeshNodeInfo1);
        this.grpInfo.Controls.Add(this.loadNodeInfo1);
        this.grpInfo.Controls.Add(this.constraintNodeInfo1);
        this.grpInfo.Controls.Add(this.entityNodeInfo1);
        this.grpInfo.Dock = System.Windows.Forms.DockStyle.Fill;
        this.grpInfo.Location = new System.Drawing.Point(0, 0);
        this.grpInfo.Name = "grpInfo";
        this.grpInfo.Size = new System.Drawing.Size(350, 526);
        this.grpInfo.TabIndex = 0;
        this.grpInfo.TabStop = false;
        this.grpInfo.Text = "Info";
        // 
        // staticMeshNodeInfo1
        // 
        this.staticMeshNodeInfo1.Location = new System.Drawing.Point(194, 487);
        this.staticMeshNodeInfo1.Name = "staticMeshNodeInfo1";
        this.staticMeshNodeInfo1.Size = new System.Drawing.Size(150, 150);
        this.staticMeshNodeInfo1.TabIndex = 3;
        this.staticMeshNodeInfo1.Dock = System.Windows.Forms.DockStyle.Fill;
        this.staticMeshNodeInfo1.Visible = false;
        // 
        // modalMeshNodeInfo1
        // 
        this.modalMeshNodeInfo1.Location = new System.Drawing.Point(194, 487);
        this.modalMeshNodeInfo1.Name = "modalMeshNodeInfo1";
        this.modalMeshNodeInfo1.Size = new System.Drawing.Size(150, 150);
        this.modalMeshNodeInfo1.TabIndex = 3;
        this.modalMeshNodeInfo1.Dock = System.Windows.Forms.DockStyle.Fill;
        this.modalMeshNodeInfo1.Visible = false;
        // 
        // loadNodeInfo1
        // 
        this.loadNodeInfo1.Location = new System.Drawing.Point(298, 288);
        this.loadNodeInfo1.Name = "loadNodeInfo1";
        this.loadNodeInfo1.Size = new System.Drawing.Size(150, 150);
        this.loadNodeInfo1.TabIndex = 2;
        this.loadNodeInfo1.Dock = System.Windows.Forms.DockStyle.Fill;
        this.loadNodeInfo1.Visible = false;
        // 
        // constraintNodeInfo1
        // 
        this.constraintNodeInfo1.Location = new System.Drawing.Point(97, 317);
        this.constraintNodeInfo1.Name = "constraintNodeInfo1";
        this.constraintNodeInfo1.Size = new System.Drawing.Size(150, 150);
        this.constraintNodeInfo1.TabIndex = 1;
        this.constraintNodeInfo1.Dock = System.Windows.Forms.DockStyle.Fill;
        this.constraintNodeInfo1.Visible = false;
        // 
        // entityNodeInfo1
        // 
        this.entityNodeInfo1.Location = new System.Drawing.Point(36, 76);
        this.entityNodeInfo1.Name = "entityNodeInfo1";
        this.entityNodeInfo1.Size = new System.Drawing.Size(150, 150);
        this.entityNodeInfo1.TabIndex = 0;
        this.entityNodeInfo1.Dock = System.Windows.Forms.DockStyle.Fill;
        this.entityNodeInfo1.Visible = false;
        // 
        // SimulationInfoDisplay
        // 
        this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
        this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
        this.Controls.Add(this.grpInfo);
        this.Name = "SimulationInfoDisplay";
        this.Size = new System.Drawing.Size(350, 526);
        this.grpInfo.ResumeLayout(false);
        this.ResumeLayout(false);

    }

    #endregion
}
