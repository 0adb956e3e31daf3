#
# Module manifest of the EvteTo.VimAutomation modules.
# The Sdk assembly is imported first: its module initializer loads the part assemblies present in
# this folder and starts their components. The root script then imports the cmdlets of the
# command assemblies present.
#
@{
    RootModule = 'EvteTo.VimAutomation.psm1'
    ModuleVersion = '1.0.0'
    CompatiblePSEditions = @('Core')
    GUID = 'eb059c07-ec90-46d7-a39f-13bdccb85d1d'
    Author = 'EvteTo'
    CompanyName = 'EvteTo'
    Description = 'Cmdlets for the EvteTo virtual infrastructure servers.'
    PowerShellVersion = '7.6'
    NestedModules = @('EvteTo.VimAutomation.Sdk.dll')
    FunctionsToExport = @()
    CmdletsToExport = '*'
    VariablesToExport = @()
    AliasesToExport = @()
}
