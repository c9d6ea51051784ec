namespace quasara.net.Samples.Data {
    
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Runtime.Serialization.DataContractAttribute(Name="OrganizationPart", Namespace="http://QuasaRa.net/Samples/Data", IsReference=true)]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(Company))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(OrganizationElement))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(Organization))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(StructureElement))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(Person))]
    public partial class OrganizationPart : object, System.Runtime.Serialization.IExtensibleDataObject {
        
        private System.Runtime.Serialization.ExtensionDataObject extensionDataField;
        
        private StructureElement ParentOrganizationField;
        
        private string IdField;
        
        private string NameField;
        
        public System.Runtime.Serialization.ExtensionDataObject ExtensionData {
            get {
                return this.extensionDataField;
            }
            set {
                this.extensionDataField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public StructureElement ParentOrganization {
            get {
                return this.ParentOrganizationField;
            }
            set {
                this.ParentOrganizationField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=1)]
        public string Id {
            get {
                return this.IdField;
            }
            set {
                this.IdField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=2)]
        public string Name {
            get {
                return this.NameField;
            }
            set {
                this.NameField = value;
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Runtime.Serialization.DataContractAttribute(Name="StructureElement", Namespace="http://QuasaRa.net/Samples/Data", IsReference=true)]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(Company))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(Organization))]
    public partial class StructureElement : OrganizationPart {
        
        private OrganizationPart[] ContentField;
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public OrganizationPart[] Content {
            get {
                return this.ContentField;
            }
            set {
                this.ContentField = value;
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Runtime.Serialization.DataContractAttribute(Name="OrganizationElement", Namespace="http://QuasaRa.net/Samples/Data", IsReference=true)]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(Person))]
    public partial class OrganizationElement : OrganizationPart {
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Runtime.Serialization.DataContractAttribute(Name="Person", Namespace="http://QuasaRa.net/Samples/Data", IsReference=true)]
    public partial class Person : OrganizationElement {
        
        private string FirstNameField;
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string FirstName {
            get {
                return this.FirstNameField;
            }
            set {
                this.FirstNameField = value;
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Runtime.Serialization.DataContractAttribute(Name="Organization", Namespace="http://QuasaRa.net/Samples/Data", IsReference=true)]
    public partial class Organization : StructureElement {
        
        private Person ManagerField;
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public Person Manager {
            get {
                return this.ManagerField;
            }
            set {
                this.ManagerField = value;
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Runtime.Serialization.DataContractAttribute(Name="Company", Namespace="http://QuasaRa.net/Samples/Data", IsReference=true)]
    public partial class Company : StructureElement {
        
        private Person CEOField;
        
        private Person CFOField;
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public Person CEO {
            get {
                return this.CEOField;
            }
            set {
                this.CEOField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public Person CFO {
            get {
                return this.CFOField;
            }
            set {
                this.CFOField = value;
            }
        }
    }
}


[System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
[System.ServiceModel.ServiceContractAttribute(Namespace="http://QuasaRa.net/Samples", ConfigurationName="OrganizationManager")]
public interface OrganizationManager {
    
    [System.ServiceModel.OperationContractAttribute(Action="http://QuasaRa.net/Samples/OrganizationManager/GetOrganizationStructure", ReplyAction="http://QuasaRa.net/Samples/OrganizationManager/GetOrganizationStructureResponse" +
        "")]
    quasara.net.Samples.Data.Company GetOrganizationStructure(string strCompanyId);
    
    [System.ServiceModel.OperationContractAttribute(Action="http://QuasaRa.net/Samples/OrganizationManager/GetOrganizationStructure", ReplyAction="http://QuasaRa.net/Samples/OrganizationManager/GetOrganizationStructureResponse" +
        "")]
    System.Threading.Tasks.Task<quasara.net.Samples.Data.Company> GetOrganizationStructureAsync(string strCompanyId);
}

[System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
[System.Diagnostics.DebuggerStepThroughAttribute()]
public partial class OrganizationManagerClient : System.ServiceModel.ClientBase<OrganizationManager>, OrganizationManager {
    
    public OrganizationManagerClient() {
    }
    
    public OrganizationManagerClient(string endpointConfigurationName) : 
            base(endpointConfigurationName) {
    }
    
    public OrganizationManagerClient(string endpointConfigurationName, string remoteAddress) : 
            base(endpointConfigurationName, remoteAddress) {
    }
    
    public OrganizationManagerClient(string endpointConfigurationName, System.ServiceModel.EndpointAddress remoteAddress) : 
            base(endpointConfigurationName, remoteAddress) {
    }
    
    public OrganizationManagerClient(System.ServiceModel.Channels.Binding binding, System.ServiceModel.EndpointAddress remoteAddress) : 
            base(binding, remoteAddress) {
    }
    
    public quasara.net.Samples.Data.Company GetOrganizationStructure(string strCompanyId) {
        return base.Channel.GetOrganizationStructure(strCompanyId);
    }
    
    public System.Threading.Tasks.Task<quasara.net.Samples.Data.Company> GetOrganizationStructureAsync(string strCompanyId) {
        return base.Channel.GetOrganizationStructureAsync(strCompanyId);
    }
}
